/// <summary>
/// The fillOverlay element (FillOverlay, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FillOverlayElement : CompositeSchemaElement
{
    /// <summary>
    /// One unnamespaced attribute, blend, held in slot 0.
    /// </summary>
    private static readonly string[] attributeNames = { "blend" };
    private static readonly byte[] attributeNamespaces = { 0 };
    /// <summary>
    /// Six fill choices, all in namespace 10, each mapped to a typed node by CreateNamespacedChild.
    /// </summary>
    private static readonly string[] childNames = { "noFill", "solidFill", "gradFill", "blipFill", "pattFill", "grpFill" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    public FillOverlayElement()
    {
    }

    public FillOverlayElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FillOverlayElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FillOverlayElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fillOverlay"; }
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

    /// <summary>
    /// blend with namespace 0 becomes an enum converter over BlendMode. Anything else goes to the
    /// base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<BlendMode>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Matching is by name, so the switch order does not need to follow childNames. grpFill maps to
    /// FillStyleElement, and pattFill maps to PatternFillElement2, not the PatternFillElement used
    /// by FillElement.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "solidFill": return new SolidFillElement();
                case "gradFill": return new GradientFillElement();
                case "blipFill": return new BlipFillElement();
                case "pattFill": return new PatternFillElement2();
                case "noFill": return new NoFillElement();
                case "grpFill": return new FillStyleElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FillOverlayElement>(deep);
    }

    /// <summary>Sets blend.</summary>
    public void SetBlend(EnumConverter<BlendMode> value)
    {
        // Overwrites slot 0, the same slot the Blend getter reads.
        this.Attributes[0] = value;
    }

    /// <summary>The blend attribute.</summary>
    public EnumConverter<BlendMode> Blend()
    {
        // Returns null when blend is unset or holds another type.
        return this.Attributes[0] as EnumConverter<BlendMode>;
    }
}
