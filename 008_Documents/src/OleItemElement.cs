/// <summary>
/// The oleItem element (OleItem of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class OleItemElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "name", "icon", "advise", "preferPic", "isDirty", "isEnabled", "isReadOnly", "key" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0 };

    public OleItemElement()
    {
    }

    public OleItemElement(params XmlNode[] children)
        : base(children)
    {
    }

    public OleItemElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public OleItemElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "oleItem"; }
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
                    case 0: case 7: return new StringValue();
                    case 1: case 2: case 3: case 4: case 5: case 6: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<OleItemElement>(deep);
    }

    /// <summary>The isDirty attribute.</summary>
    public BoolValue IsDirty
    {
        get { return this.Attributes[4] as BoolValue; }
        set { this.Attributes[4] = value; }
    }

    /// <summary>The isEnabled attribute.</summary>
    public BoolValue IsEnabled
    {
        get { return this.Attributes[5] as BoolValue; }
        set { this.Attributes[5] = value; }
    }

    /// <summary>The isReadOnly attribute.</summary>
    public BoolValue IsReadOnly
    {
        get { return this.Attributes[6] as BoolValue; }
        set { this.Attributes[6] = value; }
    }

    /// <summary>The key attribute.</summary>
    public StringValue Key
    {
        get { return this.Attributes[7] as StringValue; }
        set { this.Attributes[7] = value; }
    }
}
