/// <summary>
/// The col element (Column of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class MarkerColumnIndex : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "min", "max", "width", "style", "hidden", "bestFit", "customWidth", "phonetic", "outlineLevel", "collapsed" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

    public MarkerColumnIndex()
    {
    }

    public MarkerColumnIndex(params XmlNode[] children)
        : base(children)
    {
    }

    public MarkerColumnIndex(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MarkerColumnIndex(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "col"; }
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
                    case 0: case 1: case 3: return new UIntValue();
                    case 2: return new DoubleValue2();
                    case 4: case 5: case 6: case 7: case 9: return new BoolValue();
                    case 8: return new ByteValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MarkerColumnIndex>(deep);
    }
}
