/// <summary>
/// The bandFmts element (BandFormats, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BandFormatsElement : CompositeSchemaElement
{
    /// <summary>
    /// One child name, bandFmt, with its namespace 11 at the same position.
    /// </summary>
    private static readonly string[] childNames = { "bandFmt" };
    private static readonly byte[] childNamespaces = { 11 };

    /// <summary>
    /// The node can start empty, from child nodes given as an array or a sequence, or from outer
    /// XML text.
    /// </summary>
    public BandFormatsElement()
    {
    }

    public BandFormatsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BandFormatsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BandFormatsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "bandFmts"; }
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
    /// Every bandFmt in namespace 11 resolves to a BandFormatNode, so this lookup only ever creates
    /// that type. Anything else is passed to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "bandFmt": return new BandFormatNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Forwards deep to CloneElement, with this class as the type argument.
        return this.CloneElement<BandFormatsElement>(deep);
    }
}
