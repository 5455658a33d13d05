/// <summary>
/// Base of the elements that share the content of BevelTop (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class BevelNode : ContainerElement
{
    private static readonly string[] attributeNames = { "w", "h", "prst" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    protected BevelNode()
    {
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
                    case 0: case 1: return new LongConverter2();
                    case 2: return new EnumConverter<BevelPreset>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets w.</summary>
    public void b(LongConverter2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets h.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets prst.</summary>
    public void a(EnumConverter<BevelPreset> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The w attribute.</summary>
    public LongConverter2 a()
    {
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The h attribute.</summary>
    public LongConverter2 c()
    {
        return this.Attributes[1] as LongConverter2;
    }

    /// <summary>The prst attribute.</summary>
    public EnumConverter<BevelPreset> b()
    {
        return this.Attributes[2] as EnumConverter<BevelPreset>;
    }
}
