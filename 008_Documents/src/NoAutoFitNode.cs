/// <summary>
/// The noAutofit element (NoAutoFit, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class NoAutoFitNode : ContainerElement
{
    public NoAutoFitNode()
    {
    }

    public override string ElementName
    {
        get { return "noAutofit"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NoAutoFitNode>(deep);
    }
}
