/// <summary>
/// Base of the elements that share the content of Outline (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class LinePropertiesTarget : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "w", "cap", "cmpd", "algn" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };
    private static readonly string[] childNames = { "noFill", "solidFill", "gradFill", "pattFill", "prstDash", "custDash", "round", "bevel", "miter", "headEnd", "tailEnd", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    protected LinePropertiesTarget()
    {
    }

    protected LinePropertiesTarget(params XmlNode[] children)
        : base(children)
    {
    }

    protected LinePropertiesTarget(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected LinePropertiesTarget(string outerXml)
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
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new IntConverter();
                    case 1: return new EnumConverter<CapStyle>();
                    case 2: return new EnumConverter<CompoundLineStyle2>();
                    case 3: return new EnumConverter<AlignmentCenterIn>();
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
                case "noFill": return new NoFillElement();
                case "solidFill": return new SolidFillElement();
                case "gradFill": return new GradientFillElement();
                case "pattFill": return new PatternFillElement2();
                case "prstDash": return new PresetDashElement();
                case "miter": return new MiterSource();
                case "headEnd": return new LineEndSource();
                case "tailEnd": return new LineEndElement();
                case "round": return new RoundJoin();
                case "bevel": return new BevelShape();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>Sets w.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets cap.</summary>
    public void a(EnumConverter<CapStyle> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets cmpd.</summary>
    public void a(EnumConverter<CompoundLineStyle2> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets algn.</summary>
    public void a(EnumConverter<AlignmentCenterIn> value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The w attribute.</summary>
    public IntConverter b()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The cap attribute.</summary>
    public EnumConverter<CapStyle> c()
    {
        return this.Attributes[1] as EnumConverter<CapStyle>;
    }

    /// <summary>The cmpd attribute.</summary>
    public EnumConverter<CompoundLineStyle2> g()
    {
        return this.Attributes[2] as EnumConverter<CompoundLineStyle2>;
    }

    /// <summary>The algn attribute.</summary>
    public EnumConverter<AlignmentCenterIn> a()
    {
        return this.Attributes[3] as EnumConverter<AlignmentCenterIn>;
    }
}
