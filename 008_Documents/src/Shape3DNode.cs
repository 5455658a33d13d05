/// <summary>
/// The sp3d element (Shape3DType, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Shape3DNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "z", "extrusionH", "contourW", "prstMaterial" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };
    private static readonly string[] childNames = { "bevelT", "bevelB", "extrusionClr", "contourClr", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    public Shape3DNode()
    {
    }

    public Shape3DNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Shape3DNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Shape3DNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sp3d"; }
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
                    case 0: case 1: case 2: return new LongConverter2();
                    case 3: return new EnumConverter<ShapeMaterial>();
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
                case "bevelT": return new BevelAltNode();
                case "bevelB": return new BevelBottomNode();
                case "extrusionClr": return new ExtrusionColorNode();
                case "contourClr": return new ColorNode();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Shape3DNode>(deep);
    }

    /// <summary>Sets z.</summary>
    public void SetZ(LongConverter2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets extrusionH.</summary>
    public void SetExtrusionHeight(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets contourW.</summary>
    public void SetContourWidth(LongConverter2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets prstMaterial.</summary>
    public void SetPresetMaterial(EnumConverter<ShapeMaterial> value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The z attribute.</summary>
    public LongConverter2 GetZ()
    {
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The extrusionH attribute.</summary>
    public LongConverter2 GetExtrusionHeight()
    {
        return this.Attributes[1] as LongConverter2;
    }

    /// <summary>The contourW attribute.</summary>
    public LongConverter2 GetContourWidth()
    {
        return this.Attributes[2] as LongConverter2;
    }

    /// <summary>The prstMaterial attribute.</summary>
    public EnumConverter<ShapeMaterial> GetPresetMaterial()
    {
        return this.Attributes[3] as EnumConverter<ShapeMaterial>;
    }
}
