/// <summary>
/// The anchor element (Anchor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Point3DNode : ContainerElement
{
    private static readonly string[] attributeNames = { "x", "y", "z" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public Point3DNode()
    {
    }

    public override string ElementName
    {
        get { return "anchor"; }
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
                    case 0: case 1: case 2: return new LongConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Point3DNode>(deep);
    }

    /// <summary>Sets x.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets y.</summary>
    public void c(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets z.</summary>
    public void b(LongConverter2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The x attribute.</summary>
    public LongConverter2 a()
    {
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The y attribute.</summary>
    public LongConverter2 b()
    {
        return this.Attributes[1] as LongConverter2;
    }

    /// <summary>The z attribute.</summary>
    public LongConverter2 c()
    {
        return this.Attributes[2] as LongConverter2;
    }
}
