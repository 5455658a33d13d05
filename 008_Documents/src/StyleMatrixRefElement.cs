/// <summary>
/// Base of the elements that share the content of LineReference (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class StyleMatrixRefElement : CompositeSchemaElement
{
    /// <summary>
    /// idx is the only attribute, at slot 0 with namespace id 0. The accessors a and b depend on
    /// that position.
    /// </summary>
    private static readonly string[] attributeNames = { "idx" };
    private static readonly byte[] attributeNamespaces = { 0 };
    /// <summary>
    /// There are six colour children, all in namespace 10. Each name's position pairs with the same
    /// position in childNamespaces, so the two arrays must change together.
    /// </summary>
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "schemeClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    protected StyleMatrixRefElement()
    {
    }

    protected StyleMatrixRefElement(params XmlNode[] children)
        : base(children)
    {
    }

    protected StyleMatrixRefElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected StyleMatrixRefElement(string outerXml)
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

    /// <summary>
    /// idx is matched only with namespace id 0, and a match returns a fresh UIntValue. Any other
    /// attribute name or namespace falls through to the base implementation.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Each colour name maps to its own class, for example srgbClr to HexColorXml and prstClr to
    /// PresetColorSource. The same names under another namespace id are passed to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "scrgbClr": return new PercentageColorXml();
                case "srgbClr": return new HexColorXml();
                case "hslClr": return new HslColorElement();
                case "sysClr": return new SystemColorElement();
                case "schemeClr": return new SchemeColorNode();
                case "prstClr": return new PresetColorSource();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>Sets idx.</summary>
    public void a(UIntValue value)
    {
        // a writes and b reads the same slot 0. b returns null when idx is unset or the slot holds
        // something other than a UIntValue.
        this.Attributes[0] = value;
    }

    /// <summary>The idx attribute.</summary>
    public UIntValue b()
    {
        return this.Attributes[0] as UIntValue;
    }
}
