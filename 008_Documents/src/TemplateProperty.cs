/// <summary>
/// The Template application property (namespace 3): its text is the value.
/// </summary>
internal class TemplateProperty : TextElement
{
    public TemplateProperty()
    {
    }

    public TemplateProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Template"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TemplateProperty>(deep);
    }
}
