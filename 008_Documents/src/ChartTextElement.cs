/// <summary>
/// The tx element (ChartText, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ChartTextElement : CompositeSchemaElement
{
    /// <summary>
    /// Three text sources, strRef, rich and strLit, all in namespace 11, are paired by position 0
    /// to 2 with childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "strRef", "rich", "strLit" };
    private static readonly byte[] childNamespaces = { 11, 11, 11 };

    public ChartTextElement()
    {
    }

    public ChartTextElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ChartTextElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChartTextElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "tx"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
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
    /// Each of the three names in namespace 11 maps to its own class, with rich created as a
    /// TextBodyElement. Any other name or namespace is resolved by the base, which therefore
    /// decides what happens to unknown content.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "strRef": return new StringReferenceElement();
                case "rich": return new TextBodyElement();
                case "strLit": return new StringLiteralNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Clones by way of CloneElement with this class as the type argument, passing deep on.
        return this.CloneElement<ChartTextElement>(deep);
    }
}
