/*
 * Models a vector element whose items are typed value elements. CreateByTypeName builds an empty
 * item for each recognized tag in namespace id 5. CreateByKeyName builds the converters for the
 * baseType and size attributes, which BaseType and Size then read and write through
 * AttributeSlots. The order of fieldNames matches those slot numbers, baseType at 0 and size at 1.
 */
using System.Collections.Generic;

/// <summary>
/// Element for the "vector" tag (namespace id 5, vt:): a vector. Its items are variant children of the
/// base type; the attributes are baseType and size.
/// </summary>
internal class VectorValue : CompositeSchemaElement
{
    public VectorValue()
    {
    }

    public VectorValue(params XmlNode[] children) : base(children)
    {
    }

    public VectorValue(IEnumerable<XmlNode> children) : base(children)
    {
    }

    public VectorValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        // Copies as a VectorValue through TypedClone, passing deep through.
        return this.TypedClone<VectorValue>(deep);
    }

    /// <summary>
    /// Maps only namespace id 0: baseType to an enum converter over VariantType2 and size to
    /// UIntValue; any other pair goes to the base method.
    /// </summary>
    internal override ChildElement CreateByKeyName(byte namespaceId, string localName)
    {
        if (namespaceId == 0 && "baseType" == localName)
        {
            return new EnumConverter<VariantType2>();
        }

        if (namespaceId == 0 && "size" == localName)
        {
            return new UIntValue();
        }

        return base.CreateByKeyName(namespaceId, localName);
    }

    /// <summary>
    /// Builds an empty item for a child tag of namespace id 5; other tags give null.
    /// </summary>
    internal override XmlNode CreateByTypeName(byte namespaceId, string localName)
    {
        // Any other namespace id gives null before the name is looked at.
        if (5 != namespaceId)
        {
            return null;
        }

        // Each known tag gets a new, empty value element; an unknown name gives null with no base
        // fallback, unlike CreateByKeyName.
        switch (localName)
        {
            case "bool":
                return new BoolValue2();
            case "bstr":
                return new BStrValue();
            case "cf":
                return new ClipboardFormatValue();
            case "clsid":
                return new ClsIdValue();
            case "cy":
                return new CurrencyValue();
            case "date":
                return new DateValue();
            case "error":
                return new ErrorValue();
            case "filetime":
                return new FileTimeValue();
            case "i1":
                return new I1Value();
            case "i2":
                return new I2Value();
            case "i4":
                return new I4Value();
            case "i8":
                return new I8Value();
            case "lpstr":
                return new LpStrValue();
            case "lpwstr":
                return new LpWStrValue();
            case "r4":
                return new R4Value();
            case "r8":
                return new R8Value();
            case "ui1":
                return new UI1Value();
            case "ui2":
                return new UI2Value();
            case "ui4":
                return new UI4Value();
            case "ui8":
                return new UI8Value();
            case "variant":
                return new VariantValue();
        }

        return null;
    }

    internal override bool HasAccess(Options options)
    {
        // True when bit 0 or bit 1 of options is set: options 2 gives 3 & 2 = 2, true, while
        // options 4 gives 0, false.
        return (3 & (int)options) > 0;
    }

    internal override byte[] FieldTypes
    {
        get { return fieldTypes; }
    }

    internal override string[] FieldNames
    {
        get { return fieldNames; }
    }

    internal override int TypeId
    {
        get { return 10964; }
    }

    /// <summary>The baseType attribute, slot 0.</summary>
    public EnumConverter<VariantType2> BaseType
    {
        // A direct cast: a slot holding another type throws InvalidCastException, while an empty
        // slot gives null.
        get { return (EnumConverter<VariantType2>)this.AttributeSlots()[0]; }
        set { this.AttributeSlots()[0] = value; }
    }

    /// <summary>The size attribute, slot 1.</summary>
    public UIntValue Size
    {
        get { return (UIntValue)this.AttributeSlots()[1]; }
        set { this.AttributeSlots()[1] = value; }
    }


    public override string TypeName
    {
        get { return "vector"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }

    /// <summary>
    /// One byte per entry of fieldNames; all are zero and nothing in this class changes them.
    /// </summary>
    private static byte[] fieldTypes = new byte[2];

    private static string[] fieldNames = new string[] { "baseType", "size" };
}
