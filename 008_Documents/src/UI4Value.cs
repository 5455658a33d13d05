/// <summary>
/// Element for the "ui4" tag of a variant (namespace id 5, vt:): an unsigned 32-bit integer.
/// </summary>
internal class UI4Value : TextElement
{
    public UI4Value()
    {
    }

    public UI4Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<UI4Value>(deep);
    }

    internal override ChildElement CreateValue(string text)
    {
        UIntValue value = new UIntValue();
        value.SetXmlText(text);
        return value;
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10977; }
    }

    public override string TypeName
    {
        get { return "ui4"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
