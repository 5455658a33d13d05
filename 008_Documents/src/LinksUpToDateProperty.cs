/// <summary>
/// The LinksUpToDate application property (namespace 3): its text is the value.
/// </summary>
internal class LinksUpToDateProperty : TextElement
{
    public LinksUpToDateProperty()
    {
    }

    public LinksUpToDateProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "LinksUpToDate"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LinksUpToDateProperty>(deep);
    }
}
