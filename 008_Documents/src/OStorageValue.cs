/// <summary>
/// Element for the "ostorage" tag of a variant (namespace id 5, vt:): binary storage object data, in base64.
/// </summary>
internal class OStorageValue : TextElement
{
    public OStorageValue()
    {
    }

    public OStorageValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<OStorageValue>(deep);
    }

    internal override ChildElement CreateValue(string text)
    {
        Base64Value value = new Base64Value();
        value.SetXmlText(text);
        return value;
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10994; }
    }

    public override string TypeName
    {
        get { return "ostorage"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
