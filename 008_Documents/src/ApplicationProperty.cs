/// <summary>
/// The Application application property (namespace 3): its text is the value.
/// </summary>
internal class ApplicationProperty : TextElement
{
    public ApplicationProperty()
    {
    }

    public ApplicationProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Application"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ApplicationProperty>(deep);
    }
}
