/// <summary>
/// Base of the elements that share the content of TailEnd (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class LineEndBase : ContainerElement
{
    private static readonly string[] attributeNames = { "type", "w", "len" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    protected LineEndBase()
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
                    case 0: return new EnumConverter<LineEndStyle>();
                    case 1: return new EnumConverter<SizeKind>();
                    case 2: return new EnumConverter<SizeLevel>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets type.</summary>
    public void a(EnumConverter<LineEndStyle> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets w.</summary>
    public void a(EnumConverter<SizeKind> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets len.</summary>
    public void a(EnumConverter<SizeLevel> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<LineEndStyle> c()
    {
        return this.Attributes[0] as EnumConverter<LineEndStyle>;
    }

    /// <summary>The w attribute.</summary>
    public EnumConverter<SizeKind> b()
    {
        return this.Attributes[1] as EnumConverter<SizeKind>;
    }

    /// <summary>The len attribute.</summary>
    public EnumConverter<SizeLevel> a()
    {
        return this.Attributes[2] as EnumConverter<SizeLevel>;
    }
}
