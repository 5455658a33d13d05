/// <summary>
/// Base of the elements that share the content of Extents (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class BaseSize2D : ContainerElement
{
    private static readonly string[] attributeNames = { "cx", "cy" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    protected BaseSize2D()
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

    /// <summary>Sets cx.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets cy.</summary>
    public void b(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The cx attribute.</summary>
    public LongConverter2 a()
    {
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The cy attribute.</summary>
    public LongConverter2 b()
    {
        return this.Attributes[1] as LongConverter2;
    }
}
