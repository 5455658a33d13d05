/// <summary>
/// The txBody element (TextBody, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeTextBodyElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "bodyPr", "lstStyle", "p" };
    private static readonly byte[] childNamespaces = { 10, 10, 10 };

    public ShapeTextBodyElement()
    {
    }

    public ShapeTextBodyElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ShapeTextBodyElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ShapeTextBodyElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "txBody"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "bodyPr": return new BodyPropertiesElement();
                case "lstStyle": return new ListStyleElement();
                case "p": return new ParagraphElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeTextBodyElement>(deep);
    }

    /// <summary>The bodyPr child.</summary>
    public BodyPropertiesElement BodyProperties
    {
        get { return this.GetElement<BodyPropertiesElement>(0); }
        set { this.SetElement(0, value); }
    }

    /// <summary>The lstStyle child.</summary>
    public ListStyleElement ListStyle
    {
        get { return this.GetElement<ListStyleElement>(1); }
        set { this.SetElement(1, value); }
    }
}
