/// <summary>
/// The xfrm element (TransformGroup, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Transform2DElement2 : CompositeSchemaElement
{
    /// <summary>
    /// Same three attribute slots as the two-child xfrm: rot 0, flipH 1, flipV 2.
    /// </summary>
    private static readonly string[] attributeNames = { "rot", "flipH", "flipV" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };
    /// <summary>
    /// Four children in schema order: off 0, ext 1, chOff 2, chExt 3, all in namespace 10.
    /// </summary>
    private static readonly string[] childNames = { "off", "ext", "chOff", "chExt" };
    /// <summary>
    /// Must stay index-aligned with childNames.
    /// </summary>
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public Transform2DElement2()
    {
    }

    public Transform2DElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public Transform2DElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Transform2DElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "xfrm"; }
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
    /// Same lookup as the two-child xfrm: name and namespace must agree at one index before a
    /// converter is chosen.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // rot maps to IntConverter, and flipH and flipV both map to BoolValue.
                    case 0: return new IntConverter();
                    case 1: case 2: return new BoolValue();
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
                case "off": return new Point2DSource();
                case "ext": return new Size2DXml();
                // chOff and chExt get ChildOffsetXml and ChildExtentsXml in addition to the off
                // and ext types.
                case "chOff": return new ChildOffsetXml();
                case "chExt": return new ChildExtentsXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Transform2DElement2>(deep);
    }

    /// <summary>Sets rot.</summary>
    public void a(IntConverter value)
    {
        // Writes rot into slot 0.
        this.Attributes[0] = value;
    }

    /// <summary>Sets flipH.</summary>
    public void b(BoolValue value)
    {
        // b(BoolValue) sets flipH in slot 1, and a(BoolValue) below sets flipV in slot 2.
        this.Attributes[1] = value;
    }

    /// <summary>Sets flipV.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The rot attribute.</summary>
    public IntConverter a()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The flipH attribute.</summary>
    public BoolValue n()
    {
        // n reads flipH from slot 1 and c reads flipV from slot 2; each returns null when its slot
        // holds no BoolValue.
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The flipV attribute.</summary>
    public BoolValue c()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>Sets the chExt child.</summary>
    public void a(ChildExtentsXml value)
    {
        // chExt is child slot 3; the setters here run in the order 3, 2, 0, 1, so each slot is
        // tied to its type, not to the order the setters appear in.
        this.SetElement(3, value);
    }

    /// <summary>Sets the chOff child.</summary>
    public void a(ChildOffsetXml value)
    {
        // chOff takes slot 2, its position in childNames.
        this.SetElement(2, value);
    }

    /// <summary>Sets the off child.</summary>
    public void a(Point2DSource value)
    {
        // off goes in slot 0 and ext in slot 1 below.
        this.SetElement(0, value);
    }

    /// <summary>Sets the ext child.</summary>
    public void a(Size2DXml value)
    {
        this.SetElement(1, value);
    }

    /// <summary>The off child.</summary>
    public Point2DSource b()
    {
        // Reads off from slot 0 with the same type the factory builds for it.
        return this.GetElement<Point2DSource>(0);
    }

    /// <summary>The chExt child.</summary>
    public ChildExtentsXml g()
    {
        // g reads chExt from slot 3 and j reads chOff from slot 2; the letter names do not follow
        // the slot order.
        return this.GetElement<ChildExtentsXml>(3);
    }

    /// <summary>The chOff child.</summary>
    public ChildOffsetXml j()
    {
        return this.GetElement<ChildOffsetXml>(2);
    }

    /// <summary>The ext child.</summary>
    public Size2DXml o()
    {
        // o reads ext from slot 1 as a Size2DXml.
        return this.GetElement<Size2DXml>(1);
    }
}
