/// <summary>
/// The prstShdw element (PresetShadow, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PresetShadowTarget : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "prst", "dist", "dir" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "schemeClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    public PresetShadowTarget()
    {
    }

    public PresetShadowTarget(params XmlNode[] children)
        : base(children)
    {
    }

    public PresetShadowTarget(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PresetShadowTarget(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "prstShdw"; }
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
                    case 0: return new EnumConverter<PresetShadowValues>();
                    case 1: return new LongConverter2();
                    case 2: return new IntConverter();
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
        return this.CloneElement<PresetShadowTarget>(deep);
    }

    /// <summary>Sets prst.</summary>
    public void a(EnumConverter<PresetShadowValues> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets dist.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets dir.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The prst attribute.</summary>
    public EnumConverter<PresetShadowValues> p()
    {
        return this.Attributes[0] as EnumConverter<PresetShadowValues>;
    }

    /// <summary>The dist attribute.</summary>
    public LongConverter2 q()
    {
        return this.Attributes[1] as LongConverter2;
    }

    /// <summary>The dir attribute.</summary>
    public IntConverter o()
    {
        return this.Attributes[2] as IntConverter;
    }
}
