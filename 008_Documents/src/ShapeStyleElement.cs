/// <summary>
/// The style element (ShapeStyle, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeStyleElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "lnRef", "fillRef", "effectRef", "fontRef" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public ShapeStyleElement()
    {
    }

    public ShapeStyleElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ShapeStyleElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ShapeStyleElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "style"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    /// <summary>The same content stands in a chart, a drawing shape and a theme: the namespace is the
    /// parent's.</summary>
    internal override bool FollowsParentNamespace
    {
        get { return true; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "lnRef": return new LineRefElement();
                case "fillRef": return new FillRefElement();
                case "effectRef": return new EffectRefElement();
                case "fontRef": return new FontRefElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeStyleElement>(deep);
    }

    /// <summary>Sets the effectRef child.</summary>
    public void a(EffectRefElement value)
    {
        this.SetElement(2, value);
    }

    /// <summary>Sets the fillRef child.</summary>
    public void a(FillRefElement value)
    {
        this.SetElement(1, value);
    }

    /// <summary>Sets the fontRef child.</summary>
    public void a(FontRefElement value)
    {
        this.SetElement(3, value);
    }

    /// <summary>Sets the lnRef child.</summary>
    public void a(LineRefElement value)
    {
        this.SetElement(0, value);
    }
}
