/// <summary>
/// The from element (the start marker of a drawing anchor, namespace 18).
/// </summary>
internal class FromMarkerElement : MarkerElement
{
    public FromMarkerElement()
    {
    }

    public FromMarkerElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FromMarkerElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FromMarkerElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        // Only the element name and namespace id are overridden, so all attribute and child
        // handling is inherited unchanged from MarkerElement.
        get { return "from"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps a clone a FromMarkerElement rather than a plain MarkerElement.
        return this.CloneElement<FromMarkerElement>(deep);
    }
}
