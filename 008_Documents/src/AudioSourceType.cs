/// <summary>
/// The extLst element (ExtensionList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class AudioSourceType : CompositeSchemaElement
{
    /// <summary>
    /// Declares a single child tag, "ext", in namespace id 10, and no attributes.
    /// </summary>
    private static readonly string[] childNames = { "ext" };
    private static readonly byte[] childNamespaces = { 10 };

    public AudioSourceType()
    {
    }

    public AudioSourceType(params XmlNode[] children)
        : base(children)
    {
    }

    public AudioSourceType(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public AudioSourceType(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "extLst"; }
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
        // Only an "ext" tag in namespace 10 gets a typed node, here a Size2DXml. Other names, and
        // "ext" in any other namespace, are resolved by the base class.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "ext": return new Size2DXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The clone keeps the concrete AudioSourceType type, and deep controls whether the ext
        // children are copied.
        return this.CloneElement<AudioSourceType>(deep);
    }
}
