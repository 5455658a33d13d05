/// <summary>
/// Base of the elements that share the content of BottomBorder (namespace 28);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class StyleTarget : ContainerElement
{
    /// <summary>
    /// type, width and shadow sit at Attributes slots 0, 1 and 2, all with namespace id 0. The
    /// accessors below hard-code those slots.
    /// </summary>
    private static readonly string[] attributeNames = { "type", "width", "shadow" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    protected StyleTarget()
    {
    }

    internal override byte NamespaceId
    {
        get { return 28; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    /// <summary>
    /// Index 0 yields an EnumConverter over LineStyle, 1 a LongConverter and 2 a BoolConverter2.
    /// These are the types the getters cast each slot to.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<LineStyle>();
                    case 1: return new LongConverter();
                    case 2: return new BoolConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets type.</summary>
    public void a(EnumConverter<LineStyle> value)
    {
        // The three setters share the name a and differ only in parameter type, which alone picks
        // the slot. A null must therefore be cast, as in a((LongConverter)null), to aim at width.
        this.Attributes[0] = value;
    }

    /// <summary>Sets width.</summary>
    public void a(LongConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets shadow.</summary>
    public void a(BoolConverter2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<LineStyle> c()
    {
        // Getter letters do not follow the slots: c reads type (slot 0), a reads width (slot 1)
        // and b reads shadow (slot 2). Each returns null when its slot is empty or holds another
        // type.
        return this.Attributes[0] as EnumConverter<LineStyle>;
    }

    /// <summary>The width attribute.</summary>
    public LongConverter a()
    {
        return this.Attributes[1] as LongConverter;
    }

    /// <summary>The shadow attribute.</summary>
    public BoolConverter2 b()
    {
        return this.Attributes[2] as BoolConverter2;
    }
}
