/// <summary>
/// The chExt element (ChildExtents, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ChildExtentsXml : BaseSize2D
{
    public ChildExtentsXml()
    {
    }

    public override string ElementName
    {
        get { return "chExt"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ChildExtentsXml>(deep);
    }
}
