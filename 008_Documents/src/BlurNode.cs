/// <summary>
/// The blur element (Blur, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BlurNode : ContainerElement
{
    private static readonly string[] attributeNames = { "rad", "grow" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public BlurNode()
    {
    }

    public override string ElementName
    {
        get { return "blur"; }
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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new LongConverter2();
                    case 1: return new BoolValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BlurNode>(deep);
    }

    /// <summary>Sets rad.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets grow.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The rad attribute.</summary>
    public LongConverter2 a()
    {
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The grow attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[1] as BoolValue;
    }
}
