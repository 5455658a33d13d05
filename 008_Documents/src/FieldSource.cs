/// <summary>
/// The fld element (Field, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FieldSource : CompositeSchemaElement
{
    /// <summary>
    /// Both attributes are unnamespaced, and both are built as StringValue. Position in this array
    /// is the slot the accessors use.
    /// </summary>
    private static readonly string[] attributeNames = { "id", "type" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    private static readonly string[] childNames = { "rPr", "pPr", "t" };
    private static readonly byte[] childNamespaces = { 10, 10, 10 };

    public FieldSource()
    {
    }

    public FieldSource(params XmlNode[] children)
        : base(children)
    {
    }

    public FieldSource(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FieldSource(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fld"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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

    /// <summary>
    /// Name and namespace id must match together. id or type with any non-zero namespace id falls
    /// to the base class.
    /// </summary>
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

    /// <summary>
    /// Children are recognised only in namespace 10. rPr, pPr and t get typed nodes, and anything
    /// else goes to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "rPr": return new RunPropertiesElement();
                case "pPr": return new ParagraphPropertiesNode();
                case "t": return new TextNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FieldSource>(deep);
    }

    /// <summary>Sets id.</summary>
    public void SetId(StringValue value)
    {
        // Overwrites slot 0. The getters read the same slots, so setters and getters must keep
        // matching indices.
        this.Attributes[0] = value;
    }

    /// <summary>Sets type.</summary>
    public void SetFieldType(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue Id()
    {
        // Returns null when the slot is empty, because of the as cast.
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The type attribute.</summary>
    public StringValue FieldType()
    {
        return this.Attributes[1] as StringValue;
    }
}
