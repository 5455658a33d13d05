/// <summary>
/// Element for the "oblob" tag of a variant (namespace id 5, vt:): a binary blob object, in base64 like blob.
/// </summary>
internal class OBlobValue : TextElement
{
    public OBlobValue()
    {
    }

    public OBlobValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<OBlobValue>(deep);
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
        get { return 10967; }
    }

    public override string TypeName
    {
        get { return "oblob"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
