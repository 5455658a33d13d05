/// <summary>
/// The pivotCache element (pivotCache of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class PivotCacheElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "cacheId", "id" };
    private static readonly byte[] attributeNamespaces = { 0, 19 };

    public PivotCacheElement()
    {
    }

    public PivotCacheElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PivotCacheElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PivotCacheElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pivotCache"; }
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
                    case 0: return new UIntValue();
                    case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PivotCacheElement>(deep);
    }
}
