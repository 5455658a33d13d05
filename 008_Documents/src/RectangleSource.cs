/// <summary>
/// The fillToRect element (FillToRectangle, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RectangleSource : ContainerElement
{
    private static readonly string[] attributeNames = { "l", "t", "r", "b" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public RectangleSource()
    {
    }

    public override string ElementName
    {
        get { return "fillToRect"; }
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

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RectangleSource>(deep);
    }

    /// <summary>The l attribute.</summary>
    public IntConverter g()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The t attribute.</summary>
    public IntConverter a()
    {
        return this.Attributes[1] as IntConverter;
    }

    /// <summary>The r attribute.</summary>
    public IntConverter c()
    {
        return this.Attributes[2] as IntConverter;
    }

    /// <summary>The b attribute.</summary>
    public IntConverter b()
    {
        return this.Attributes[3] as IntConverter;
    }
}
