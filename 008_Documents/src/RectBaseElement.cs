/// <summary>
/// Base of the elements that share the content of StartConnection (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class RectBaseElement : ContainerElement
{
    private static readonly string[] attributeNames = { "id", "idx" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    protected RectBaseElement()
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
                    case 0: case 1: return new UIntValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets id.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets idx.</summary>
    public void b(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The id attribute.</summary>
    public UIntValue a()
    {
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The idx attribute.</summary>
    public UIntValue b()
    {
        return this.Attributes[1] as UIntValue;
    }
}
