/// <summary>
/// Element for the "i2" tag of a variant (namespace id 5, vt:): a 16-bit signed integer, parsed as IntConverter like i4.
/// </summary>
internal class I2Value : TextElement
{
    public I2Value()
    {
    }

    public I2Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<I2Value>(deep);
    }

    internal override ChildElement CreateValue(string text)
    {
        IntConverter value = new IntConverter();
        value.SetXmlText(text);
        return value;
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10971; }
    }

    public override string TypeName
    {
        get { return "i2"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}
