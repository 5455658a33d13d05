/// <summary>
/// Base of the elements that share the content of SourceRectangle (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class RectangleBaseElement : ContainerElement
{
    private static readonly string[] attributeNames = { "l", "t", "r", "b" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    protected RectangleBaseElement()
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
                    case 0: case 1: case 2: case 3: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets l.</summary>
    public void SetLeft(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets t.</summary>
    public void SetTop(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets r.</summary>
    public void SetRight(IntConverter value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets b.</summary>
    public void SetBottom(IntConverter value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The l attribute.</summary>
    public IntConverter GetLeft()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The t attribute.</summary>
    public IntConverter GetTop()
    {
        return this.Attributes[1] as IntConverter;
    }

    /// <summary>The r attribute.</summary>
    public IntConverter GetRight()
    {
        return this.Attributes[2] as IntConverter;
    }

    /// <summary>The b attribute.</summary>
    public IntConverter GetBottom()
    {
        return this.Attributes[3] as IntConverter;
    }
}
