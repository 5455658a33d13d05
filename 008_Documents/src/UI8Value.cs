/// <summary>
/// Element for the "ui8" tag of a variant (namespace id 5, vt:): an unsigned 64-bit integer, kept as its text (no unsigned 64-bit value type here).
/// </summary>
internal class UI8Value : TextElement
{
    public UI8Value()
    {
    }

    public UI8Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<UI8Value>(deep);
    }

    internal override ChildElement CreateValue(string text)
    {
        StringValue value = new StringValue();
        value.SetXmlText(text);
        return value;
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10978; }
    }

    public override string TypeName
    {
        get { return "ui8"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
