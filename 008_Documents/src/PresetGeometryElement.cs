/// <summary>
/// The prstGeom element (PresetGeometry, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PresetGeometryElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "prst" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "avLst" };
    private static readonly byte[] childNamespaces = { 10 };

    public PresetGeometryElement()
    {
    }

    public PresetGeometryElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PresetGeometryElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PresetGeometryElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "prstGeom"; }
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
                    case 0: return new EnumConverter<ShapeType2>();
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
                case "avLst": return new GuideListNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PresetGeometryElement>(deep);
    }

    /// <summary>Sets prst.</summary>
    public void a(EnumConverter<ShapeType2> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The prst attribute.</summary>
    public EnumConverter<ShapeType2> b()
    {
        return this.Attributes[0] as EnumConverter<ShapeType2>;
    }

    /// <summary>Sets the avLst child.</summary>
    public void a(GuideListNode value)
    {
        this.SetElement(0, value);
    }
}
