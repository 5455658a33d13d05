/// <summary>
/// The round element (Round, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RoundJoin : ContainerElement
{
    public RoundJoin()
    {
    }

    public override string ElementName
    {
        get { return "round"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RoundJoin>(deep);
    }
}
