/// <summary>
/// The path element (PathGradientFill, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PathGradientSource : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "path" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "fillToRect" };
    private static readonly byte[] childNamespaces = { 10 };

    public PathGradientSource()
    {
    }

    public PathGradientSource(params XmlNode[] children)
        : base(children)
    {
    }

    public PathGradientSource(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PathGradientSource(string outerXml)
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
                    case 0: return new EnumConverter<MarkerSymbol2>();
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
                case "fillToRect": return new RectangleTarget();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PathGradientSource>(deep);
    }

    /// <summary>Sets path.</summary>
    public void a(EnumConverter<MarkerSymbol2> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The path attribute.</summary>
    public EnumConverter<MarkerSymbol2> a()
    {
        return this.Attributes[0] as EnumConverter<MarkerSymbol2>;
    }

    /// <summary>Sets the fillToRect child.</summary>
    public void a(RectangleTarget value)
    {
        this.SetElement(0, value);
    }

    /// <summary>The fillToRect child.</summary>
    public RectangleTarget b()
    {
        return this.GetElement<RectangleTarget>(0);
    }
}
