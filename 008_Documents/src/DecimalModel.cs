/// <summary>
/// The Accel element (AcceleratorPrimary, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DecimalModel : OpenXmlLeafTextElement
{
    public DecimalModel()
    {
    }

    public DecimalModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Accel"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DecimalModel>(deep);
    }
}
