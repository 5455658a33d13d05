/// <summary>
/// Base of the elements that share the content of BulletFont (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class BaseFontModel : ContainerElement
{
    private static readonly string[] attributeNames = { "typeface", "panose", "pitchFamily", "charset" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    protected BaseFontModel()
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
                    case 0: case 1: return new StringValue();
                    case 2: case 3: return new SByteConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets typeface.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets panose.</summary>
    public void c(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets pitchFamily.</summary>
    public void b(SByteConverter value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets charset.</summary>
    public void a(SByteConverter value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The typeface attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The panose attribute.</summary>
    public StringValue c()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The pitchFamily attribute.</summary>
    public SByteConverter b()
    {
        return this.Attributes[2] as SByteConverter;
    }

    /// <summary>The charset attribute.</summary>
    public SByteConverter g()
    {
        return this.Attributes[3] as SByteConverter;
    }
}
