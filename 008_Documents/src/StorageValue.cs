/// <summary>
/// Element for the "storage" tag of a variant (namespace id 5, vt:): binary storage data, in base64.
/// </summary>
internal class StorageValue : TextElement
{
    public StorageValue()
    {
    }

    public StorageValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<StorageValue>(deep);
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
        get { return 10993; }
    }

    public override string TypeName
    {
        get { return "storage"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
