/// <summary>
/// The fillRef element (FillReference, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FillRefElement : StyleMatrixRefElement
{
    public FillRefElement()
    {
    }

    public FillRefElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FillRefElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FillRefElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fillRef"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FillRefElement>(deep);
    }
}
