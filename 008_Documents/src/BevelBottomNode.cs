/// <summary>
/// The bevelB element (BevelBottom, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BevelBottomNode : BevelNode
{
    public BevelBottomNode()
    {
    }

    public override string ElementName
    {
        get { return "bevelB"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BevelBottomNode>(deep);
    }
}
