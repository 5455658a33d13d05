/// <summary>
/// The effectStyleLst element (EffectStyleList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EffectStyleListElement : CompositeSchemaElement
{
    /// <summary>
    /// The one child name in the tables is effectStyle, in namespace 10.
    /// </summary>
    private static readonly string[] childNames = { "effectStyle" };
    private static readonly byte[] childNamespaces = { 10 };

    public EffectStyleListElement()
    {
    }

    public EffectStyleListElement(params XmlNode[] children)
        : base(children)
    {
    }

    public EffectStyleListElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public EffectStyleListElement(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// ElementSchema reads this through ElementName, the first spelling in its local-name list.
    /// </summary>
    public override string ElementName
    {
        get { return "effectStyleLst"; }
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
        // Reading a list builds this class, then an EffectStyleElement per effectStyle, then
        // EffectListElement and EffectProperties below it, each picked by these switch tables.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "effectStyle": return new EffectStyleElement();
            }
        }
        // Any other name or namespace is passed to the base factory.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EffectStyleListElement>(deep);
    }
}
