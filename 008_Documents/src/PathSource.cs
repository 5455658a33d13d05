/// <summary>
/// The path element (Path, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PathSource : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "w", "h", "fill", "stroke", "extrusionOk" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0 };
    private static readonly string[] childNames = { "close", "moveTo", "lnTo", "arcTo", "quadBezTo", "cubicBezTo" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    public PathSource()
    {
    }

    public PathSource(params XmlNode[] children)
        : base(children)
    {
    }

    public PathSource(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PathSource(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "path"; }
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
                    case 0: case 1: return new LongConverter2();
                    case 2: return new EnumConverter<ColorEffect>();
                    case 3: case 4: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PathSource>(deep);
    }

    /// <summary>Sets w.</summary>
    public void b(LongConverter2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets h.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets fill.</summary>
    public void a(EnumConverter<ColorEffect> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets stroke.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets extrusionOk.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>The w attribute.</summary>
    public LongConverter2 a()
    {
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The h attribute.</summary>
    public LongConverter2 j()
    {
        return this.Attributes[1] as LongConverter2;
    }

    /// <summary>The fill attribute.</summary>
    public EnumConverter<ColorEffect> b()
    {
        return this.Attributes[2] as EnumConverter<ColorEffect>;
    }

    /// <summary>The stroke attribute.</summary>
    public BoolValue c()
    {
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The extrusionOk attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[4] as BoolValue;
    }
}
