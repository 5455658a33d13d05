/// <summary>
/// The colorScale element (ColorScale of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ColorScaleElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public ColorScaleElement()
    {
    }

    public ColorScaleElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorScaleElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorScaleElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "colorScale"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "cfvo": return new ConditionalFormatValueElement();
                case "color": return new ColorElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorScaleElement>(deep);
    }
}
