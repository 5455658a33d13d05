/// <summary>
/// The grpFill element (GroupFill, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FillStyleElement : ContainerElement
{
    public FillStyleElement()
    {
    }

    public override string ElementName
    {
        get { return "grpFill"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FillStyleElement>(deep);
    }
}
