/// <summary>
/// The sst element (SharedStringTable of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SharedStringTableNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "count", "uniqueCount" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public SharedStringTableNode()
    {
    }

    public SharedStringTableNode(params XmlNode[] children)
        : base(children)
    {
    }

    public SharedStringTableNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SharedStringTableNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sst"; }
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "si": return new SharedStringElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SharedStringTableNode>(deep);
    }

    /// <summary>Sets count.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets uniqueCount.</summary>
    public void b(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The uniqueCount attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[1] as UIntValue;
    }
}
