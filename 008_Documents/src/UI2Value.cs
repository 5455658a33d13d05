/// <summary>
/// Element for the "ui2" tag of a variant (namespace id 5, vt:): an unsigned 16-bit integer.
/// </summary>
internal class UI2Value : TextElement
{
    public UI2Value()
    {
    }

    public UI2Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<UI2Value>(deep);
    }

    internal override ChildElement CreateValue(string text)
    {
        UShortConverter value = new UShortConverter();
        value.SetXmlText(text);
        return value;
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10976; }
    }

    public override string TypeName
    {
        get { return "ui2"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
