/// <summary>
/// The values element (DdeValueList of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class DdeValueList : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "rows", "cols" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public DdeValueList()
    {
    }

    public DdeValueList(params XmlNode[] children)
        : base(children)
    {
    }

    public DdeValueList(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DdeValueList(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "values"; }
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
                    case 0: case 1: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DdeValueList>(deep);
    }
}
