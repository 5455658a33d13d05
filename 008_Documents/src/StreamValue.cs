/// <summary>
/// Element for the "stream" tag of a variant (namespace id 5, vt:): binary stream data, in base64.
/// </summary>
internal class StreamValue : TextElement
{
    public StreamValue()
    {
    }

    public StreamValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<StreamValue>(deep);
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
        get { return 10991; }
    }

    public override string TypeName
    {
        get { return "stream"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
