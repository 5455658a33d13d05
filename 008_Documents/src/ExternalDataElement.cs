/// <summary>
/// The externalData element (ExternalData, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ExternalDataElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "id" };
    private static readonly byte[] attributeNamespaces = { 19 };
    private static readonly string[] childNames = { "autoUpdate" };
    private static readonly byte[] childNamespaces = { 11 };

    public ExternalDataElement()
    {
    }

    public ExternalDataElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ExternalDataElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ExternalDataElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "externalData"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "autoUpdate": return new AutoUpdateElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ExternalDataElement>(deep);
    }

    /// <summary>Sets id.</summary>
    public void SetVal(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue Val()
    {
        return this.Attributes[0] as StringValue;
    }
}
