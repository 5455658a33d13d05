/// <summary>
/// The twoCellAnchor element (TwoCellAnchor, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class ITwoCellAnchorElement : CompositeSchemaElement
{
    /// <summary>
    /// editAs is the only attribute, with namespace id 0, and it occupies slot 0 in Attributes.
    /// </summary>
    private static readonly string[] attributeNames = { "editAs" };
    private static readonly byte[] attributeNamespaces = { 0 };
    /// <summary>
    /// from and to take positions 0 and 1, and the FromMarker property below depends on from
    /// staying at index 0; all nine children use namespace id 18.
    /// </summary>
    private static readonly string[] childNames = { "from", "to", "sp", "grpSp", "graphicFrame", "cxnSp", "pic", "contentPart", "clientData" };
    private static readonly byte[] childNamespaces = { 18, 18, 18, 18, 18, 18, 18, 18, 18 };

    public ITwoCellAnchorElement()
    {
    }

    public ITwoCellAnchorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ITwoCellAnchorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ITwoCellAnchorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "twoCellAnchor"; }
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
        // For example, (0, "editAs") matches i = 0 and produces an EnumConverter<AnchorType>,
        // while (18, "editAs") matches nothing and goes to the base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<AnchorType>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 18)
        {
            // from and to get separate marker types; contentPart has no case and goes to the base
            // like any name outside namespace id 18.
            switch (localName)
            {
                case "from": return new FromMarkerElement();
                case "to": return new ToMarkerElement();
                case "sp": return new ShapeXml();
                case "grpSp": return new DrawingXmlElement();
                case "graphicFrame": return new GraphicFrameElement();
                case "cxnSp": return new XmlShapeObjectElement();
                case "pic": return new PictureShapeXml();
                case "clientData": return new ClientDataElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ITwoCellAnchorElement>(deep);
    }

    /// <summary>The editAs attribute.</summary>
    public EnumConverter<AnchorType> EditAs
    {
        // The getter returns null when editAs is unset or holds another converter type.
        get { return this.Attributes[0] as EnumConverter<AnchorType>; }
        // Assigning null stores null in slot 0.
        set { this.Attributes[0] = value; }
    }

    /// <summary>The from child.</summary>
    public FromMarkerElement FromMarker
    {
        // Index 0 is the position of from in childNames; the result is null when no from child is
        // present.
        get { return this.GetElement<FromMarkerElement>(0); }
        // Using the same index 0 keeps from ahead of to and the shape children in the order given
        // by childNames.
        set { this.SetElement(0, value); }
    }
}
