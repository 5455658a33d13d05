/// <summary>
/// The stretch element (Stretch, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class StretchElement : CompositeSchemaElement
{
    /// <summary>
    /// fillRect under namespace 10 is the only child listed, and the two arrays stay index-aligned.
    /// </summary>
    private static readonly string[] childNames = { "fillRect" };
    private static readonly byte[] childNamespaces = { 10 };

    public StretchElement()
    {
    }

    public StretchElement(params XmlNode[] children)
        : base(children)
    {
    }

    public StretchElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public StretchElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "stretch"; }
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

    /// <summary>
    /// fillRect in namespace 10 becomes a FillRectElement. Every other name or namespace is left to
    /// the base, so this override only adds that one case.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "fillRect": return new FillRectElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Each concrete element overrides CloneNode and passes its own type to CloneElement, so a new
    /// element class needs the same override naming itself.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<StretchElement>(deep);
    }
}
