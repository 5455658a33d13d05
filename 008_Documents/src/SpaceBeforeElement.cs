/// <summary>
/// The spcBef element (SpaceBefore, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SpaceBeforeElement : SpacingElement
{
    public SpaceBeforeElement()
    {
    }

    public SpaceBeforeElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SpaceBeforeElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SpaceBeforeElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "spcBef"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SpaceBeforeElement>(deep);
    }
}
