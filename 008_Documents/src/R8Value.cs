/// <summary>
/// Element for the "r8" tag of a variant (namespace id 5, vt:): a double-precision real.
/// </summary>
internal class R8Value : TextElement
{
    public R8Value()
    {
    }

    public R8Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<R8Value>(deep);
    }

    internal override ChildElement CreateValue(string text)
    {
        DoubleValue2 value = new DoubleValue2();
        value.SetXmlText(text);
        return value;
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10981; }
    }

    public override string TypeName
    {
        get { return "r8"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
