/// <summary>
/// The cat element (CategoryAxisData, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class CategoryAxisDataElement : AxisDataNode
{
    public CategoryAxisDataElement()
    {
    }

    public CategoryAxisDataElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CategoryAxisDataElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CategoryAxisDataElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "cat"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CategoryAxisDataElement>(deep);
    }
}
