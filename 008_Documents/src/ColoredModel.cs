/// <summary>
/// The Colored element (Colored, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ColoredModel : OpenXmlLeafTextElement
{
    public ColoredModel()
    {
    }

    public ColoredModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Colored"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColoredModel>(deep);
    }
}
