/// <summary>
/// Element for the "vstream" tag of a variant (namespace id 5, vt:): versioned stream data in base64,
/// with its "version" attribute.
/// </summary>
internal class VStreamValue : TextElement
{
    public VStreamValue()
    {
    }

    public VStreamValue(string text) : base(text)
    {
    }

    /// <summary>
    /// The only attribute this class creates itself is version with no namespace, held as a
    /// StringValue; any other attribute is left to the base class.
    /// </summary>
    internal override ChildElement CreateByKeyName(byte namespaceId, string localName)
    {
        if (namespaceId == 0 && "version" == localName)
        {
            return new StringValue();
        }

        return base.CreateByKeyName(namespaceId, localName);
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<VStreamValue>(deep);
    }

    /// <summary>
    /// The element's text content is parsed by a Base64Value through SetXmlText instead of being
    /// kept as a plain string.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        Base64Value value = new Base64Value();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// Returns true when either of the two lowest bits of options is set: a value of 1, 2 or 3
    /// passes, while 4 alone masks to 0 and returns false.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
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
        get { return 10995; }
    }

    /// <summary>The version attribute, slot 0.</summary>
    public StringValue Version
    {
        // Slot 0 matches index 0 of fieldNames. The getter uses a hard cast, so it throws if the
        // slot holds anything other than a StringValue.
        get { return (StringValue)this.AttributeSlots()[0]; }
        set { this.AttributeSlots()[0] = value; }
    }

    public override string TypeName
    {
        get { return "vstream"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }

    private static byte[] fieldTypes = new byte[1];

    private static string[] fieldNames = new string[] { "version" };
}
