/// <summary>
/// The Notes application property (namespace 3): its text is the value.
/// </summary>
internal class NotesProperty : TextElement
{
    public NotesProperty()
    {
    }

    public NotesProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Notes"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NotesProperty>(deep);
    }
}
