/// <summary>
/// The blip element (Blip, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BlipNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "embed", "link", "cstate" };
    private static readonly byte[] attributeNamespaces = { 19, 19, 0 };
    private static readonly string[] childNames = { "alphaBiLevel", "alphaCeiling", "alphaFloor", "alphaInv", "alphaMod", "alphaModFix", "alphaRepl", "biLevel", "blur", "clrChange", "clrRepl", "duotone", "fillOverlay", "grayscl", "hsl", "lum", "tint", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    public BlipNode()
    {
    }

    public BlipNode(params XmlNode[] children)
        : base(children)
    {
    }

    public BlipNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BlipNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "blip"; }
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
                    case 0: case 1: return new StringValue();
                    case 2: return new EnumConverter<OutputDevice>();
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
                case "blur": return new BlurNode();
                case "fillOverlay": return new FillOverlayElement();
                case "tint": return new NullableIntSink();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BlipNode>(deep);
    }

    /// <summary>Sets embed.</summary>
    public void b(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets link.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets cstate.</summary>
    public void a(EnumConverter<OutputDevice> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The embed attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The link attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The cstate attribute.</summary>
    public EnumConverter<OutputDevice> c()
    {
        return this.Attributes[2] as EnumConverter<OutputDevice>;
    }

    /// <summary>The embed attribute.</summary>
    public StringValue Embed
    {
        get { return this.Attributes[0] as StringValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The link attribute.</summary>
    public StringValue Link
    {
        get { return this.Attributes[1] as StringValue; }
        set { this.Attributes[1] = value; }
    }
}
