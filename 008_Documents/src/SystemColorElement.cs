/// <summary>
/// The sysClr element (SystemColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SystemColorElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "val", "lastClr" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    private static readonly string[] childNames = { "tint", "shade", "comp", "inv", "gray", "alpha", "alphaOff", "alphaMod", "hue", "hueOff", "hueMod", "sat", "satOff", "satMod", "lum", "lumOff", "lumMod", "red", "redOff", "redMod", "green", "greenOff", "greenMod", "blue", "blueOff", "blueMod", "gamma", "invGamma" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    public SystemColorElement()
    {
    }

    public SystemColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SystemColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SystemColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sysClr"; }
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
                    case 0: return new EnumConverter<SystemColorRole>();
                    case 1: return new StringValue();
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
        return this.CloneElement<SystemColorElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void a(EnumConverter<SystemColorRole> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public EnumConverter<SystemColorRole> b()
    {
        return this.Attributes[0] as EnumConverter<SystemColorRole>;
    }
}
