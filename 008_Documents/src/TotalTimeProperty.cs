/// <summary>
/// The TotalTime application property (namespace 3): its text is the value.
/// </summary>
internal class TotalTimeProperty : TextElement
{
    public TotalTimeProperty()
    {
    }

    public TotalTimeProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "TotalTime"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TotalTimeProperty>(deep);
    }
}
