/// <summary>
/// Element for the "uint" tag of a variant (namespace id 5, vt:): an unsigned integer.
/// </summary>
internal class UIntValue2 : TextElement
{
    public UIntValue2()
    {
    }

    public UIntValue2(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<UIntValue2>(deep);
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
        get { return 10979; }
    }

    public override string TypeName
    {
        get { return "uint"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
