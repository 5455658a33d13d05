/// <summary>
/// Base of the elements that share the content of EffectDag (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class EffectContainerElement : CompositeSchemaElement
{
    /// <summary>
    /// Attribute names, paired by index with attributeNamespaces; the Container accessors below use
    /// the same indices into Attributes, so the order must stay fixed.
    /// </summary>
    private static readonly string[] attributeNames = { "type", "name" };
    /// <summary>
    /// Both attributes are unqualified, namespace 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    /// <summary>
    /// Child names accepted in namespace 10; position i pairs with childNamespaces[i].
    /// </summary>
    private static readonly string[] childNames = { "cont", "effect", "alphaBiLevel", "alphaCeiling", "alphaFloor", "alphaInv", "alphaMod", "alphaModFix", "alphaOutset", "alphaRepl", "biLevel", "blend", "blur", "clrChange", "clrRepl", "duotone", "fill", "fillOverlay", "glow", "grayscl", "hsl", "innerShdw", "lum", "outerShdw", "prstShdw", "reflection", "relOff", "softEdge", "tint", "xfrm" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    protected EffectContainerElement()
    {
    }

    protected EffectContainerElement(params XmlNode[] children)
        : base(children)
    {
    }

    protected EffectContainerElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected EffectContainerElement(string outerXml)
        : base(outerXml)
    {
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
        // Scans the parallel tables for the exact name and namespace pair, and the matched index
        // picks the converter: ("name", 0) matches index 1 and yields a StringValue, while "name"
        // with any other namespace matches nothing and goes to the base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<TreeLayout>();
                    case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Only nine of the thirty child names get a dedicated class here; the rest, such as cont
        // or xfrm, and anything outside namespace 10, are created by the base.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "blur": return new BlurNode();
                case "fillOverlay": return new FillOverlayElement();
                case "glow": return new GlowElement();
                case "innerShdw": return new InnerShadowTarget();
                // outerShdw maps to EffectProperties, the same class EffectListElement builds for
                // it.
                case "outerShdw": return new EffectProperties();
                case "prstShdw": return new PresetShadowTarget();
                case "reflection": return new ReflectionNode();
                case "softEdge": return new SoftEdgeElement();
                case "tint": return new NullableIntSink();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>Sets type.</summary>
    public void SetContainerType(EnumConverter<TreeLayout> value)
    {
        // Writes slot 0, the index of type in attributeNames, so CreateAttribute and this setter
        // agree on where type lives.
        this.Attributes[0] = value;
    }

    /// <summary>Sets name.</summary>
    public void SetContainerName(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<TreeLayout> ContainerType()
    {
        // The as-cast returns null both when the attribute is unset and when slot 0 holds a
        // different converter type.
        return this.Attributes[0] as EnumConverter<TreeLayout>;
    }

    /// <summary>The name attribute.</summary>
    public StringValue ContainerName()
    {
        // Same null rule as ContainerType, for slot 1.
        return this.Attributes[1] as StringValue;
    }
}
