/// <summary>
/// The extrusionClr element (ExtrusionColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ExtrusionColorNode : ColorNode
{
    public ExtrusionColorNode()
    {
    }

    public override string ElementName
    {
        get { return "extrusionClr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ExtrusionColorNode>(deep);
    }
}
