/// <summary>
/// The Accel2 element (AcceleratorSecondary, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DecimalTextModel : OpenXmlLeafTextElement
{
    public DecimalTextModel()
    {
    }

    public DecimalTextModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Accel2"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DecimalTextModel>(deep);
    }
}
