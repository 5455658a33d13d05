/// <summary>
/// The customSheetView element (CustomChartsheetView of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CustomSheetViewNode : CompositeSchemaElement
{
    /// <summary>
    /// Attribute names in slot order. Guid reads slot 0, Scale slot 1, State slot 2 and ZoomToFit
    /// slot 3, so reordering this array would shift every accessor below onto a different
    /// attribute.
    /// </summary>
    private static readonly string[] attributeNames = { "guid", "scale", "state", "zoomToFit" };
    /// <summary>
    /// This array runs parallel to attributeNames: entry i is the namespace id that attribute i
    /// must have. All four entries are 0, so a lookup matches only when the caller passes 0 with
    /// the name.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public CustomSheetViewNode()
    {
    }

    /// <summary>
    /// The given child nodes are handed unchanged to the base constructor.
    /// </summary>
    public CustomSheetViewNode(params XmlNode[] children)
        : base(children)
    {
    }

    public CustomSheetViewNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    /// <summary>
    /// The markup string goes unchanged to the base constructor.
    /// </summary>
    public CustomSheetViewNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "customSheetView"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        // A linear search for the index whose name and namespace id both match. For example,
        // ("scale", 0) stops at i = 1 and yields a UIntValue. An unknown name, or a known name
        // under another namespace id, ends the loop without a return and reaches the base call.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                    case 1: return new UIntValue();
                    case 2: return new EnumConverter<Visibility2>();
                    case 3: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Only children under namespace id 22 get a specific type here. Any other id, or an
        // unlisted local name, goes to the base method.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "headerFooter": return new HeaderFooterElement();
                case "pageMargins": return new PageMarginsElement2();
                case "pageSetup": return new PageSetupNode2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // CloneElement is given this type so the copy is a CustomSheetViewNode; deep is passed on
        // unchanged.
        return this.CloneElement<CustomSheetViewNode>(deep);
    }

    /// <summary>The guid attribute.</summary>
    public StringValue Guid
    {
        // The `as` cast yields null when slot 0 is unset or holds another converter type, so
        // callers must check for null; the same holds for the three properties below.
        get { return this.Attributes[0] as StringValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The scale attribute.</summary>
    public UIntValue Scale
    {
        get { return this.Attributes[1] as UIntValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The state attribute.</summary>
    public EnumConverter<Visibility2> State
    {
        get { return this.Attributes[2] as EnumConverter<Visibility2>; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>The zoomToFit attribute.</summary>
    public BoolValue ZoomToFit
    {
        get { return this.Attributes[3] as BoolValue; }
        set { this.Attributes[3] = value; }
    }
}
