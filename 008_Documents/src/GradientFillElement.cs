/// <summary>
/// The gradFill element (GradientFill, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class GradientFillElement : CompositeSchemaElement
{
    /// <summary>
    /// flip at index 0 and rotWithShape at index 1 are the Attributes slots behind SetFlip/Flip and
    /// SetRotateWithShape/RotateWithShape, and the cases in CreateAttribute.
    /// </summary>
    private static readonly string[] attributeNames = { "flip", "rotWithShape" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    /// <summary>
    /// The children are gsLst, lin, path and tileRect, all in namespace 10, and each gets its own
    /// node type in CreateNamespacedChild.
    /// </summary>
    private static readonly string[] childNames = { "gsLst", "lin", "path", "tileRect" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public GradientFillElement()
    {
    }

    public GradientFillElement(params XmlNode[] children)
        : base(children)
    {
    }

    public GradientFillElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GradientFillElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "gradFill"; }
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
                    // flip becomes an EnumConverter over GroupingAxis. For example, rotWithShape
                    // with namespace id 0 stops at i = 1 and becomes a BoolValue.
                    case 0: return new EnumConverter<GroupingAxis>();
                    case 1: return new BoolValue();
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
                // gsLst yields the GradientStopListElement and lin the GradientSource of this
                // document, so a gradient's stop list and linear settings are nodes of those
                // classes. path and tileRect map to PathGradientSource and RectangleXml.
                case "gsLst": return new GradientStopListElement();
                case "lin": return new GradientSource();
                case "path": return new PathGradientSource();
                case "tileRect": return new RectangleXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a GradientFillElement.
        return this.CloneElement<GradientFillElement>(deep);
    }

    /// <summary>Sets flip.</summary>
    public void SetFlip(EnumConverter<GroupingAxis> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets rotWithShape.</summary>
    public void SetRotateWithShape(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The flip attribute.</summary>
    public EnumConverter<GroupingAxis> Flip()
    {
        // The as casts in both getters return null for an unset slot or a value of another type.
        return this.Attributes[0] as EnumConverter<GroupingAxis>;
    }

    /// <summary>The rotWithShape attribute.</summary>
    public BoolValue RotateWithShape()
    {
        return this.Attributes[1] as BoolValue;
    }
}
