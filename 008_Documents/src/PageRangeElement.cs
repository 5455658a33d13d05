/// <summary>
/// The entry element (Entry, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class PageRangeElement : ContainerElement
{
    private static readonly string[] attributeNames = { "new", "old" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public PageRangeElement()
    {
    }

    public override string ElementName
    {
        get { return "entry"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PageRangeElement>(deep);
    }

    /// <summary>Sets new.</summary>
    public void SetFrom(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets old.</summary>
    public void SetTo(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The new attribute.</summary>
    public IntConverter FromAttribute()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The old attribute.</summary>
    public IntConverter ToAttribute()
    {
        return this.Attributes[1] as IntConverter;
    }
}
