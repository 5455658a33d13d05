/// <summary>
/// The bevelT element (BevelTop, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BevelAltNode : BevelNode
{
    public BevelAltNode()
    {
    }

    public override string ElementName
    {
        get { return "bevelT"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BevelAltNode>(deep);
    }
}
