/// <summary>
/// The spcAft element (SpaceAfter, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SpaceAfterElement : SpacingElement
{
    public SpaceAfterElement()
    {
    }

    public SpaceAfterElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SpaceAfterElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SpaceAfterElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "spcAft"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SpaceAfterElement>(deep);
    }
}
