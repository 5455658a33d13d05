/// <summary>
/// The theme element (Theme, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ThemeXml : CompositeSchemaElement
{
    /// <summary>
    /// Attribute names in slot order: the accessors below index Attributes by these positions, so
    /// name is slot 0 and id is slot 1.
    /// </summary>
    private static readonly string[] attributeNames = { "name", "id" };
    /// <summary>
    /// Namespace id paired with each attribute name at the same index. name is unqualified (0),
    /// while id is recognised only when it carries namespace 73.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 73 };
    /// <summary>
    /// Children in schema order. The SetElement slots below follow these positions, from
    /// themeElements at 0 through custClrLst at 3.
    /// </summary>
    private static readonly string[] childNames = { "themeElements", "objectDefaults", "extraClrSchemeLst", "custClrLst", "extLst" };
    /// <summary>
    /// All five children share namespace 10 with theme itself; this array is kept index-aligned
    /// with childNames.
    /// </summary>
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    public ThemeXml()
    {
    }

    public ThemeXml(params XmlNode[] children)
        : base(children)
    {
    }

    public ThemeXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ThemeXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "theme"; }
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

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        // Linear scan over both attributes. A match needs the local name and the namespace id to
        // agree, so an id attribute in namespace 0 does not match slot 1 and goes to the base
        // instead.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // Both attributes hold plain strings, so one StringValue factory serves slots
                    // 0 and 1.
                    case 0: case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Only namespace 10 is handled here; other namespaces and unlisted names go to the base
        // factory.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "themeElements": return new ThemeElementsXml();
                case "objectDefaults": return new ObjectDefaultsXml();
                case "extraClrSchemeLst": return new ExtraColorSchemeListXml();
                case "custClrLst": return new CustomColorListNode();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ThemeXml>(deep);
    }

    /// <summary>Sets name.</summary>
    public void a(StringValue value)
    {
        // Replaces whatever occupied slot 0, the name position in attributeNames.
        this.Attributes[0] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue o()
    {
        // The as cast yields null instead of throwing when slot 0 is empty or holds something
        // other than a StringValue.
        return this.Attributes[0] as StringValue;
    }

    /// <summary>Sets the custClrLst child.</summary>
    public void a(CustomColorListNode value)
    {
        // Slot 3 is custClrLst's index in childNames; the slot follows the array, not the order in
        // which these setters appear.
        this.SetElement(3, value);
    }

    /// <summary>Sets the extraClrSchemeLst child.</summary>
    public void a(ExtraColorSchemeListXml value)
    {
        this.SetElement(2, value);
    }

    /// <summary>Sets the objectDefaults child.</summary>
    public void a(ObjectDefaultsXml value)
    {
        this.SetElement(1, value);
    }

    /// <summary>Sets the themeElements child.</summary>
    public void a(ThemeElementsXml value)
    {
        // themeElements is slot 0, the first entry in childNames.
        this.SetElement(0, value);
    }
}
