/// <summary>
/// The revision core property (namespace 2): its text is the value.
/// </summary>
internal class RevisionProperty : TextElement
{
    public RevisionProperty()
    {
    }

    public RevisionProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "revision"; }
    }

    internal override byte NamespaceId
    {
        get { return 2; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RevisionProperty>(deep);
    }
}
