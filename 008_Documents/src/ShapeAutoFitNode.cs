/// <summary>
/// The spAutoFit element (ShapeAutoFit, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeAutoFitNode : ContainerElement
{
    public ShapeAutoFitNode()
    {
    }

    public override string ElementName
    {
        get { return "spAutoFit"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeAutoFitNode>(deep);
    }
}
