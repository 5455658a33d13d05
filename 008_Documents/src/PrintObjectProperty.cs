/// <summary>
/// The PrintObject element (PrintObject, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class PrintObjectProperty : OpenXmlLeafTextElement
{
    public PrintObjectProperty()
    {
    }

    public PrintObjectProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "PrintObject"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PrintObjectProperty>(deep);
    }
}
