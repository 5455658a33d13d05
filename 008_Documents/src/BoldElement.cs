/// <summary>
/// The b element (Bold of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class BoldElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public BoldElement()
    {
    }

    public BoldElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BoldElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BoldElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "b"; }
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
                    case 0: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BoldElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[0] as BoolValue;
    }
}
