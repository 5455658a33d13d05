/*
 * Models a vt:array element: a list of variant items plus three unprefixed attributes. While
 * parsing, the base class asks CreateByKeyName for an attribute holder and CreateByTypeName for
 * each child item. The attributes then live in AttributeSlots at indices 0–2, in the same order as
 * fieldNames: lBound, uBound, baseType. The typed properties LowerBound, UpperBound and BaseType
 * read and write those slots directly. TypeId, TypeName, VariantType, FieldNames and FieldTypes
 * report fixed metadata that the base class reads.
 */
using System.Collections.Generic;

/// <summary>
/// Element for the "array" tag (namespace id 5, vt:): an array. Its items are variant children of the
/// base type; the attributes are lBound and uBound and baseType.
/// </summary>
internal class ArrayValue : CompositeSchemaElement
{
    public ArrayValue()
    {
    }

    public ArrayValue(params XmlNode[] children) : base(children)
    {
    }

    public ArrayValue(IEnumerable<XmlNode> children) : base(children)
    {
    }

    public ArrayValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<ArrayValue>(deep);
    }

    internal override ChildElement CreateByKeyName(byte namespaceId, string localName)
    {
        // Each attribute is recognised only with namespace id 0, so a prefixed lBound is passed to
        // the base class. lBound and uBound both parse as integers, while baseType parses into the
        // VariantType enum.
        if (namespaceId == 0 && "lBound" == localName)
        {
            return new IntConverter();
        }

        if (namespaceId == 0 && "uBound" == localName)
        {
            return new IntConverter();
        }

        if (namespaceId == 0 && "baseType" == localName)
        {
            return new EnumConverter<VariantType>();
        }

        return base.CreateByKeyName(namespaceId, localName);
    }

    /// <summary>
    /// Builds an empty item for a child tag of namespace id 5; other tags give null.
    /// </summary>
    internal override XmlNode CreateByTypeName(byte namespaceId, string localName)
    {
        // Tags outside namespace id 5 give null straight away. Unlike CreateByKeyName, this method
        // never defers to the base class.
        if (5 != namespaceId)
        {
            return null;
        }

        switch (localName)
        {
            case "bool":
                return new BoolValue2();
            case "bstr":
                return new BStrValue();
            case "cy":
                return new CurrencyValue();
            case "date":
                return new DateValue();
            case "decimal":
                return new DecimalValue();
            case "error":
                return new ErrorValue();
            case "i1":
                return new I1Value();
            case "i2":
                return new I2Value();
            case "i4":
                return new I4Value();
            case "int":
                return new IntValue();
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
            case "uint":
                return new UIntValue2();
            // "variant" is accepted as an item type, so an array can hold nested variants.
            case "variant":
                return new VariantValue();
        }

        // A namespace 5 tag whose name has no case above also gives null.
        return null;
    }

    internal override bool HasAccess(Options options)
    {
        // Only bits 0 and 1 of options are tested. For example, options equal to 2 gives 3 & 2 =
        // 2, which is above zero, so the result is true. Options equal to 4 gives 3 & 4 = 0, so
        // the result is false.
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
        get { return 10965; }
    }

    /// <summary>The lBound attribute, slot 0.</summary>
    public IntConverter LowerBound
    {
        // The getter uses a hard cast. A null slot yields null, but a value of another type throws
        // InvalidCastException. The setter writes slot 0 without any check.
        get { return (IntConverter)this.AttributeSlots()[0]; }
        set { this.AttributeSlots()[0] = value; }
    }

    /// <summary>The uBound attribute, slot 1.</summary>
    public IntConverter UpperBound
    {
        get { return (IntConverter)this.AttributeSlots()[1]; }
        set { this.AttributeSlots()[1] = value; }
    }

    /// <summary>The baseType attribute, slot 2.</summary>
    public EnumConverter<VariantType> BaseType
    {
        get { return (EnumConverter<VariantType>)this.AttributeSlots()[2]; }
        set { this.AttributeSlots()[2] = value; }
    }


    public override string TypeName
    {
        get { return "array"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }

    /// <summary>
    /// Has one entry for each of the three names in fieldNames, all left at the default byte value.
    /// </summary>
    private static byte[] fieldTypes = new byte[3];

    /// <summary>
    /// The order here must match the slot indices used by LowerBound (0), UpperBound (1) and
    /// BaseType (2).
    /// </summary>
    private static string[] fieldNames = new string[] { "lBound", "uBound", "baseType" };
}
