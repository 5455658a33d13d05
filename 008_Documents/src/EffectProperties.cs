/// <summary>
/// The outerShdw element (OuterShadow, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EffectProperties : CompositeSchemaElement
{
    /// <summary>
    /// Attribute order fixes each slot in Attributes: blurRad 0, dist 1, dir 2, sx 3, sy 4, kx 5,
    /// ky 6, algn 7, rotWithShape 8; the accessors below hard-code these slots.
    /// </summary>
    private static readonly string[] attributeNames = { "blurRad", "dist", "dir", "sx", "sy", "kx", "ky", "algn", "rotWithShape" };
    /// <summary>
    /// All nine attributes are unqualified (namespace 0).
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Six alternative color children, each in namespace 10 per childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "schemeClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    public EffectProperties()
    {
    }

    public EffectProperties(params XmlNode[] children)
        : base(children)
    {
    }

    public EffectProperties(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public EffectProperties(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "outerShdw"; }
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
        // Matches name and namespace together, then maps the index to a converter: 0–1 give
        // LongConverter2, 2–6 IntConverter, 7 EnumConverter<LegendPosition3>, 8 BoolValue; for
        // example "sx" with namespace 0 hits index 3 and yields an IntConverter.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new LongConverter2();
                    case 2: case 3: case 4: case 5: case 6: return new IntConverter();
                    case 7: return new EnumConverter<LegendPosition3>();
                    case 8: return new BoolValue();
                }
            }
        }
        // Reached when no entry matches, such as a known name in a non-zero namespace.
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Each of the six color names gets its own class; names from other namespaces fall to the
        // base.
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
        return this.CloneElement<EffectProperties>(deep);
    }

    /// <summary>Sets blurRad.</summary>
    public void a(LongConverter2 value)
    {
        // Setters are overloads told apart by parameter type, so the letter alone does not name
        // the slot: a(LongConverter2) writes blurRad, but a(IntConverter) writes sy.
        this.Attributes[0] = value;
    }

    /// <summary>Sets dist.</summary>
    public void b(LongConverter2 value)
    {
        // dist shares the LongConverter2 type with blurRad, so the letters a and b are the only
        // difference between these two setters.
        this.Attributes[1] = value;
    }

    /// <summary>Sets dir.</summary>
    public void d(IntConverter value)
    {
        // d(IntConverter) sets dir, slot 2; dir, sx, sy, kx and ky all take IntConverter, so five
        // setters share that parameter type.
        this.Attributes[2] = value;
    }

    /// <summary>Sets sx.</summary>
    public void b(IntConverter value)
    {
        // b(IntConverter) writes sx, slot 3, not dist as b(LongConverter2) does.
        this.Attributes[3] = value;
    }

    /// <summary>Sets sy.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets kx.</summary>
    public void e(IntConverter value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets ky.</summary>
    public void c(IntConverter value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets algn.</summary>
    public void a(EnumConverter<LegendPosition3> value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>The blurRad attribute.</summary>
    public LongConverter2 r()
    {
        // Getters use as-casts, so each returns null when its slot is empty or holds another
        // converter type.
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The dist attribute.</summary>
    public LongConverter2 p()
    {
        return this.Attributes[1] as LongConverter2;
    }

    /// <summary>The dir attribute.</summary>
    public IntConverter q()
    {
        return this.Attributes[2] as IntConverter;
    }

    /// <summary>The sx attribute.</summary>
    public IntConverter w()
    {
        return this.Attributes[3] as IntConverter;
    }

    /// <summary>The sy attribute.</summary>
    public IntConverter g()
    {
        return this.Attributes[4] as IntConverter;
    }

    /// <summary>The kx attribute.</summary>
    public IntConverter v()
    {
        return this.Attributes[5] as IntConverter;
    }

    /// <summary>The ky attribute.</summary>
    public IntConverter n()
    {
        return this.Attributes[6] as IntConverter;
    }

    /// <summary>The algn attribute.</summary>
    public EnumConverter<LegendPosition3> c()
    {
        // c() reads algn; the name c is also used by the ky setter c(IntConverter), a different
        // member.
        return this.Attributes[7] as EnumConverter<LegendPosition3>;
    }

    /// <summary>The rotWithShape attribute.</summary>
    public BoolValue t()
    {
        // The only accessor for slot 8; none of the setters above writes this slot.
        return this.Attributes[8] as BoolValue;
    }
}
