/// <summary>
/// The gs element (GradientStop, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class GradientStopXml : CompositeSchemaElement
{
    /// <summary>
    /// pos at index 0 is both the CreateAttribute case and the Attributes slot for SetPosition and
    /// Position.
    /// </summary>
    private static readonly string[] attributeNames = { "pos" };
    private static readonly byte[] attributeNamespaces = { 0 };
    /// <summary>
    /// The same six color names, in namespace 10 and in the same order, that GlowElement declares.
    /// </summary>
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "schemeClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    public GradientStopXml()
    {
    }

    public GradientStopXml(params XmlNode[] children)
        : base(children)
    {
    }

    public GradientStopXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GradientStopXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "gs"; }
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
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // pos becomes an IntConverter here, while the stop in GradientStopElement
                    // holds its position as a DoubleValue2.
                    case 0: return new IntConverter();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                // The color mapping matches GlowElement; for example, prstClr yields a
                // PresetColorSource and hslClr an HslColorElement.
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

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a GradientStopXml.
        return this.CloneElement<GradientStopXml>(deep);
    }

    /// <summary>Sets pos.</summary>
    public void SetPosition(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The pos attribute.</summary>
    public IntConverter Position()
    {
        // Returns null when pos is unset or its slot holds something other than an IntConverter.
        return this.Attributes[0] as IntConverter;
    }
}
