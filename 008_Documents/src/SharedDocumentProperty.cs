/// <summary>
/// The SharedDoc application property (namespace 3): its text is the value.
/// </summary>
internal class SharedDocumentProperty : TextElement
{
    public SharedDocumentProperty()
    {
    }

    public SharedDocumentProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "SharedDoc"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SharedDocumentProperty>(deep);
    }
}
