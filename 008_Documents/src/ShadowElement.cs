/// <summary>
/// The shadow element (Shadow of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ShadowElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public ShadowElement()
    {
    }

    public ShadowElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ShadowElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ShadowElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "shadow"; }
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
        return this.CloneElement<ShadowElement>(deep);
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
