/// <summary>
/// The pageSetUpPr element (PageSetupProperties of SpreadsheetML, namespace 22): autoPageBreaks and
/// fitToPage.
/// </summary>
internal class PageSetupNode : ContainerElement
{
    private static readonly string[] attributeNames = { "autoPageBreaks", "fitToPage" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public PageSetupNode()
    {
    }

    public override string ElementName
    {
        get { return "pageSetUpPr"; }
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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new BoolValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PageSetupNode>(deep);
    }

    /// <summary>Sets autoPageBreaks.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets fitToPage.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The fitToPage attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The autoPageBreaks attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[0] as BoolValue;
    }
}
