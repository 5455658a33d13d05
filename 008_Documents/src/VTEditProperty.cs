/// <summary>
/// The VTEdit element (InputValidationType, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class VTEditProperty : OpenXmlLeafTextElement
{
    public VTEditProperty()
    {
    }

    public VTEditProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "VTEdit"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<VTEditProperty>(deep);
    }
}
