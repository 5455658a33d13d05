/// <summary>
/// The rgbColor element (RgbColor of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class RgbColorNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "rgb" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public RgbColorNode()
    {
    }

    public RgbColorNode(params XmlNode[] children)
        : base(children)
    {
    }

    public RgbColorNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RgbColorNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "rgbColor"; }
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

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new CellFormatElement();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RgbColorNode>(deep);
    }

    /// <summary>Sets rgb (ARGB hex).</summary>
    public void a(CellFormatElement value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The rgb attribute.</summary>
    public CellFormatElement a()
    {
        return this.Attributes[0] as CellFormatElement;
    }
}
