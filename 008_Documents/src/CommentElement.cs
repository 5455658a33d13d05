/// <summary>
/// The comment element (Comment of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CommentElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "ref", "authorId", "guid", "shapeId" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };
    private static readonly string[] childNames = { "text", "commentPr" };
    private static readonly byte[] childNamespaces = { 22, 22 };

    public CommentElement()
    {
    }

    public CommentElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CommentElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CommentElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "comment"; }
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
                    case 0: case 2: return new StringValue();
                    case 1: case 3: return new UIntValue();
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
                case "commentPr": return new CommentPropertiesElement();
                case "text": return new RichTextElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CommentElement>(deep);
    }

    /// <summary>The ref attribute.</summary>
    public StringValue Reference
    {
        get { return this.Attributes[0] as StringValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The authorId attribute.</summary>
    public UIntValue AuthorId
    {
        get { return this.Attributes[1] as UIntValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The guid attribute.</summary>
    public StringValue Guid
    {
        get { return this.Attributes[2] as StringValue; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>The shapeId attribute.</summary>
    public UIntValue ShapeId
    {
        get { return this.Attributes[3] as UIntValue; }
        set { this.Attributes[3] = value; }
    }

    public RichTextElement CommentText
    {
        get { return this.GetElement<RichTextElement>(0); }
        set { this.SetElement(0, value); }
    }

    public CommentPropertiesElement CommentProperties
    {
        get { return this.GetElement<CommentPropertiesElement>(1); }
        set { this.SetElement(1, value); }
    }
}
