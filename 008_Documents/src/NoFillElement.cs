/// <summary>
/// The noFill element (NoFill, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class NoFillElement : ContainerElement
{
    public NoFillElement()
    {
    }

    public override string ElementName
    {
        get { return "noFill"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NoFillElement>(deep);
    }
}
