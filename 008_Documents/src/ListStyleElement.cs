/// <summary>
/// The lstStyle element (ListStyle, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ListStyleElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "defPPr", "lvl1pPr", "lvl2pPr", "lvl3pPr", "lvl4pPr", "lvl5pPr", "lvl6pPr", "lvl7pPr", "lvl8pPr", "lvl9pPr", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    public ListStyleElement()
    {
    }

    public ListStyleElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ListStyleElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ListStyleElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lstStyle"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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
                case "defPPr": return new DefaultParagraphPropertiesNode();
                case "lvl2pPr": return new Level2ParagraphPropertiesNode();
                case "lvl3pPr": return new Level3ParagraphPropertiesNode();
                case "lvl4pPr": return new Level4ParagraphPropertiesNode();
                case "lvl5pPr": return new Level5ParagraphPropertiesNode();
                case "lvl6pPr": return new Level6ParagraphPropertiesNode();
                case "lvl7pPr": return new Level7ParagraphPropertiesNode();
                case "lvl8pPr": return new Level8ParagraphPropertiesNode();
                case "lvl9pPr": return new Level9ParagraphPropertiesNode();
                case "extLst": return new Level1ParagraphPropertiesNode();
                case "lvl1pPr": return new Level1ParagraphPropertiesNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ListStyleElement>(deep);
    }

    /// <summary>Sets the defPPr child.</summary>
    public void a(DefaultParagraphPropertiesNode value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the lvl1pPr child.</summary>
    public void a(Level1ParagraphPropertiesNode value)
    {
        this.SetElement(1, value);
    }

    /// <summary>Sets the lvl2pPr child.</summary>
    public void a(Level2ParagraphPropertiesNode value)
    {
        this.SetElement(2, value);
    }

    /// <summary>Sets the lvl3pPr child.</summary>
    public void a(Level3ParagraphPropertiesNode value)
    {
        this.SetElement(3, value);
    }

    /// <summary>Sets the lvl4pPr child.</summary>
    public void a(Level4ParagraphPropertiesNode value)
    {
        this.SetElement(4, value);
    }

    /// <summary>Sets the lvl5pPr child.</summary>
    public void a(Level5ParagraphPropertiesNode value)
    {
        this.SetElement(5, value);
    }

    /// <summary>Sets the lvl6pPr child.</summary>
    public void a(Level6ParagraphPropertiesNode value)
    {
        this.SetElement(6, value);
    }

    /// <summary>Sets the lvl7pPr child.</summary>
    public void a(Level7ParagraphPropertiesNode value)
    {
        this.SetElement(7, value);
    }

    /// <summary>Sets the lvl8pPr child.</summary>
    public void a(Level8ParagraphPropertiesNode value)
    {
        this.SetElement(8, value);
    }

    /// <summary>Sets the lvl9pPr child.</summary>
    public void a(Level9ParagraphPropertiesNode value)
    {
        this.SetElement(9, value);
    }
}
