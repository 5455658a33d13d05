/// <summary>
/// The blipFill element (BlipFill, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class PictureBlipFillElement : CompositeSchemaElement
{
    /// <summary>
    /// rotWithShape is slot 0, which the RotateWithShape property reads and writes.
    /// </summary>
    private static readonly string[] attributeNames = { "rotWithShape" };
    private static readonly byte[] attributeNamespaces = { 0 };
    /// <summary>
    /// The element itself reports namespace 18, but all four children are listed in namespace 10,
    /// and CreateNamespacedChild recognises them only there.
    /// </summary>
    private static readonly string[] childNames = { "blip", "srcRect", "tile", "stretch" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public PictureBlipFillElement()
    {
    }

    public PictureBlipFillElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PictureBlipFillElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PictureBlipFillElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "blipFill"; }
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
    /// A match on "rotWithShape" in namespace 0 yields a new BoolValue; any other name or namespace
    /// goes to the base.
    /// </summary>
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

    /// <summary>
    /// "blip", "srcRect", "tile" and "stretch" in namespace 10 each map to their own node type. The
    /// same names in namespace 18, the element's own, are not matched here and fall to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "blip": return new BlipNode();
                case "srcRect": return new RectangleElement();
                case "tile": return new TileNode();
                case "stretch": return new StretchElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a PictureBlipFillElement.
        return this.CloneElement<PictureBlipFillElement>(deep);
    }

    /// <summary>The rotWithShape attribute.</summary>
    public BoolValue RotateWithShape
    {
        // The getter returns null when slot 0 is empty or holds something other than a BoolValue;
        // the setter stores the given value in slot 0.
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }
}
