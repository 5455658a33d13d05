/// <summary>
/// Base of the elements that share the content of ScaleY (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class RatioBase : ContainerElement
{
    private static readonly string[] attributeNames = { "n", "d" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    protected RatioBase()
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
                    case 0: case 1: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets n.</summary>
    public void b(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets d.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The n attribute.</summary>
    public IntConverter a()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The d attribute.</summary>
    public IntConverter b()
    {
        return this.Attributes[1] as IntConverter;
    }
}
