/// <summary>
/// The Lines application property (namespace 3): its text is the value.
/// </summary>
internal class LinesProperty : TextElement
{
    public LinesProperty()
    {
    }

    public LinesProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Lines"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LinesProperty>(deep);
    }
}
