/// <summary>
/// The PresentationFormat application property (namespace 3): its text is the value.
/// </summary>
internal class PresentationFormatProperty : TextElement
{
    public PresentationFormatProperty()
    {
    }

    public PresentationFormatProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "PresentationFormat"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PresentationFormatProperty>(deep);
    }
}
