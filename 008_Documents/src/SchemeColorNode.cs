/// <summary>
/// The schemeClr element (SchemeColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SchemeColorNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "tint", "shade", "comp", "inv", "gray", "alpha", "alphaOff", "alphaMod", "hue", "hueOff", "hueMod", "sat", "satOff", "satMod", "lum", "lumOff", "lumMod", "red", "redOff", "redMod", "green", "greenOff", "greenMod", "blue", "blueOff", "blueMod", "gamma", "invGamma" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    public SchemeColorNode()
    {
    }

    public SchemeColorNode(params XmlNode[] children)
        : base(children)
    {
    }

    public SchemeColorNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SchemeColorNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "schemeClr"; }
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
                    case 0: return new EnumConverter<ThemeColor2>();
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
                case "tint": return new NullableIntSink();
                case "shade": return new ShadeNode();
                case "satMod": return new OptionalIntNode();
                case "lumOff": return new IntElementNode();
                case "lumMod": return new IntAttributeNode();
                case "alpha": return new IntNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SchemeColorNode>(deep);
    }

    /// <summary>Sets val.</summary>
    public void SetVal(EnumConverter<ThemeColor2> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public EnumConverter<ThemeColor2> GetVal()
    {
        return this.Attributes[0] as EnumConverter<ThemeColor2>;
    }
}
