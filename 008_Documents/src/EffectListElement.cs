/// <summary>
/// The effectLst element (EffectList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EffectListElement : CompositeSchemaElement
{
    /// <summary>
    /// The eight effect kinds an effect list may hold, each paired by index with namespace 10 in
    /// childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "blur", "fillOverlay", "glow", "innerShdw", "outerShdw", "prstShdw", "reflection", "softEdge" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10 };

    public EffectListElement()
    {
    }

    public EffectListElement(params XmlNode[] children)
        : base(children)
    {
    }

    public EffectListElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public EffectListElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "effectLst"; }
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
        // Every listed name has its own class, so within namespace 10 only unlisted names reach
        // the base; the classes match those EffectContainerElement builds for the same names.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "fillOverlay": return new FillOverlayElement();
                case "glow": return new GlowElement();
                case "innerShdw": return new InnerShadowTarget();
                // outerShdw builds EffectProperties, whose attributes and color children are set
                // out in that class.
                case "outerShdw": return new EffectProperties();
                case "prstShdw": return new PresetShadowTarget();
                case "blur": return new BlurNode();
                case "reflection": return new ReflectionNode();
                case "softEdge": return new SoftEdgeElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Because CloneNode(bool) is declared here, ElementSchema.FindMethod picks this override at
    /// the first level it searches.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EffectListElement>(deep);
    }
}
