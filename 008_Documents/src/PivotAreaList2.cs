/// <summary>
/// The pivotAreas element (PivotAreaList2 of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class PivotAreaList2 : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "count" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public PivotAreaList2()
    {
    }

    public PivotAreaList2(params XmlNode[] children)
        : base(children)
    {
    }

    public PivotAreaList2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PivotAreaList2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pivotAreas"; }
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
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PivotAreaList2>(deep);
    }
}
