/// <summary>
/// The measureGroup element (measureGroup of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class MeasureGroup : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "name", "caption" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public MeasureGroup()
    {
    }

    public MeasureGroup(params XmlNode[] children)
        : base(children)
    {
    }

    public MeasureGroup(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MeasureGroup(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "measureGroup"; }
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
                    case 0: case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MeasureGroup>(deep);
    }
}
