/// <summary>
/// The effectStyle element (EffectStyle, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EffectStyleElement : CompositeSchemaElement
{
    /// <summary>
    /// The four child kinds of an effect style, each paired by index with namespace 10.
    /// </summary>
    private static readonly string[] childNames = { "effectLst", "effectDag", "scene3d", "sp3d" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public EffectStyleElement()
    {
    }

    public EffectStyleElement(params XmlNode[] children)
        : base(children)
    {
    }

    public EffectStyleElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public EffectStyleElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "effectStyle"; }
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
        // Every listed child has its own class; effectLst builds EffectListElement and effectDag
        // builds EffectDagElement, so effect content nests from here down to EffectProperties for
        // outerShdw.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "effectLst": return new EffectListElement();
                case "effectDag": return new EffectDagElement();
                case "scene3d": return new Scene3DNode();
                case "sp3d": return new Shape3DNode();
            }
        }
        // Names outside namespace 10, or not listed above, are left to the base factory.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Because CloneNode(bool) is declared here, ElementSchema.FindMethod stops at this class.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EffectStyleElement>(deep);
    }
}
