/// <summary>
/// The cNvSpPr element (NonVisualShapeDrawingProperties, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeDrawingPropertiesElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "txBox" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "spLocks", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10 };

    public ShapeDrawingPropertiesElement()
    {
    }

    public ShapeDrawingPropertiesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ShapeDrawingPropertiesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ShapeDrawingPropertiesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "cNvSpPr"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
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
                    case 0: return new BoolValue();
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
                case "spLocks": return new ShapeLocksNode();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeDrawingPropertiesElement>(deep);
    }

    /// <summary>The txBox attribute.</summary>
    public BoolValue TextBox
    {
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The spLocks child.</summary>
    public ShapeLocksNode ShapeLocks
    {
        get { return this.GetElement<ShapeLocksNode>(0); }
        set { this.SetElement(0, value); }
    }
}
