/// <summary>
/// Element for the "ostream" tag of a variant (namespace id 5, vt:): binary stream object data, in base64.
/// </summary>
internal class OStreamValue : TextElement
{
    public OStreamValue()
    {
    }

    public OStreamValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<OStreamValue>(deep);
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
        get { return 10992; }
    }

    public override string TypeName
    {
        get { return "ostream"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
