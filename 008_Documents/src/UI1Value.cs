/// <summary>
/// Element for the "ui1" tag of a variant (namespace id 5, vt:): an unsigned byte.
/// </summary>
internal class UI1Value : TextElement
{
    public UI1Value()
    {
    }

    public UI1Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<UI1Value>(deep);
    }

    internal override ChildElement CreateValue(string text)
    {
        ByteValue value = new ByteValue();
        value.SetXmlText(text);
        return value;
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10975; }
    }

    public override string TypeName
    {
        get { return "ui1"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
