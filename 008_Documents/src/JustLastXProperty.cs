/// <summary>
/// The JustLastX element (JustifyLastLine, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class JustLastXProperty : OpenXmlLeafTextElement
{
    public JustLastXProperty()
    {
    }

    public JustLastXProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "JustLastX"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<JustLastXProperty>(deep);
    }
}
