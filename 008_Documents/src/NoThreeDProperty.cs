/// <summary>
/// The NoThreeD element (Disable3D, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class NoThreeDProperty : OpenXmlLeafTextElement
{
    public NoThreeDProperty()
    {
    }

    public NoThreeDProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "NoThreeD"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NoThreeDProperty>(deep);
    }
}
