/// <summary>
/// The to element (the end marker of a drawing anchor, namespace 18).
/// </summary>
internal class ToMarkerElement : MarkerElement
{
    public ToMarkerElement()
    {
    }

    public ToMarkerElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ToMarkerElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ToMarkerElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        // Only the element name and namespace are overridden; children and attributes come from
        // MarkerElement.
        get { return "to"; }
    }

    internal override byte NamespaceId
    {
        // Namespace 18, apart from the namespace 10 and 11 elements in this group.
        get { return 18; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ToMarkerElement>(deep);
    }
}
