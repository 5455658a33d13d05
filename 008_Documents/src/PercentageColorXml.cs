/// <summary>
/// The scrgbClr element (RgbColorModelPercentage, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PercentageColorXml : CompositeSchemaElement
{
    /// <summary>
    /// "r", "g" and "b" take slots 0, 1 and 2 of Attributes. These are the indexes that the
    /// SetRed/GetRed, SetGreen/GetGreen and SetBlue/GetBlue pairs use.
    /// </summary>
    private static readonly string[] attributeNames = { "r", "g", "b" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };
    /// <summary>
    /// The 28 child names and the 28 entries of childNamespaces pair by position, and every child
    /// sits in namespace 10. A child's position here is its slot index.
    /// </summary>
    private static readonly string[] childNames = { "tint", "shade", "comp", "inv", "gray", "alpha", "alphaOff", "alphaMod", "hue", "hueOff", "hueMod", "sat", "satOff", "satMod", "lum", "lumOff", "lumMod", "red", "redOff", "redMod", "green", "greenOff", "greenMod", "blue", "blueOff", "blueMod", "gamma", "invGamma" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    public PercentageColorXml()
    {
    }

    public PercentageColorXml(params XmlNode[] children)
        : base(children)
    {
    }

    public PercentageColorXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    /// <summary>
    /// This form hands the outerXml string to the base; the other constructors pass child nodes or
    /// nothing.
    /// </summary>
    public PercentageColorXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "scrgbClr"; }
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
    /// All three attributes share one converter type, so cases 0, 1 and 2 are merged. Each call
    /// still builds a new IntConverter. A matching name with a namespace other than 0 goes to the
    /// base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: case 2: return new IntConverter();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only six of the 28 listed children get a typed node here: "tint", "shade", "alpha",
    /// "satMod", "lumOff" and "lumMod". Every other name, such as "comp" or "gamma", and any
    /// namespace other than 10, is handled by the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                // The node types are used exactly as named: "tint" becomes a NullableIntSink and
                // "shade" a ShadeNode, and code that reads parsed children must cast to these
                // types.
                case "tint": return new NullableIntSink();
                case "shade": return new ShadeNode();
                case "alpha": return new IntNode();
                case "satMod": return new OptionalIntNode();
                case "lumOff": return new IntElementNode();
                case "lumMod": return new IntAttributeNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a PercentageColorXml.
        return this.CloneElement<PercentageColorXml>(deep);
    }

    /// <summary>Sets r.</summary>
    public void SetRed(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets g.</summary>
    public void SetGreen(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets b.</summary>
    public void SetBlue(IntConverter value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The r attribute.</summary>
    public IntConverter GetRed()
    {
        // Like the other two getters, this uses `as`, so an empty slot or a value of another type
        // comes back as null.
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The g attribute.</summary>
    public IntConverter GetGreen()
    {
        return this.Attributes[1] as IntConverter;
    }

    /// <summary>The b attribute.</summary>
    public IntConverter GetBlue()
    {
        return this.Attributes[2] as IntConverter;
    }
}
