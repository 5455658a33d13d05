/// <summary>
/// Base of the elements that share the content of Offset (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class BasePoint2D : ContainerElement
{
    private static readonly string[] attributeNames = { "x", "y" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    protected BasePoint2D()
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
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets x.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets y.</summary>
    public void b(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The x attribute.</summary>
    public LongConverter2 b()
    {
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The y attribute.</summary>
    public LongConverter2 a()
    {
        return this.Attributes[1] as LongConverter2;
    }
}
