/// <summary>
/// Base of the elements that share the content of UpVector (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class Vector3DBase : ContainerElement
{
    /// <summary>
    /// dx, dy and dz take indices 0, 1 and 2, which are also their slots in Attributes.
    /// </summary>
    private static readonly string[] attributeNames = { "dx", "dy", "dz" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    /// <summary>
    /// Protected because the class is abstract; only subclasses are instantiated.
    /// </summary>
    protected Vector3DBase()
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
                    // All three attributes use LongConverter2, each call building a new instance;
                    // a name under a namespace id other than 0 goes to the base method.
                    case 0: case 1: case 2: return new LongConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets dx.</summary>
    public void c(LongConverter2 value)
    {
        // The letters run in reverse of the slots: c is dx in slot 0, b is dy in slot 1, a is dz
        // in slot 2, and the getters follow the same pattern.
        this.Attributes[0] = value;
    }

    /// <summary>Sets dy.</summary>
    public void b(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets dz.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The dx attribute.</summary>
    public LongConverter2 c()
    {
        // Each getter's as-cast gives null for an empty slot or another type.
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The dy attribute.</summary>
    public LongConverter2 b()
    {
        return this.Attributes[1] as LongConverter2;
    }

    /// <summary>The dz attribute.</summary>
    public LongConverter2 a()
    {
        return this.Attributes[2] as LongConverter2;
    }
}
