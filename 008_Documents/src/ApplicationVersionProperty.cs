/// <summary>
/// The AppVersion application property (namespace 3): its text is the value.
/// </summary>
internal class ApplicationVersionProperty : TextElement
{
    public ApplicationVersionProperty()
    {
    }

    public ApplicationVersionProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "AppVersion"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ApplicationVersionProperty>(deep);
    }
}
