/// <summary>
/// The fillToRect element (FillToRectangle of DrawingML, namespace 10) with its edges kept as text;
/// its accessors carry the converters' names.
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
                    case 0: case 1: case 2: case 3: return new StringValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RectangleSource>(deep);
    }

    /// <summary>Sets b.</summary>
    public void d(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets l.</summary>
    public void b(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets r.</summary>
    public void c(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets t.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The b attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The l attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The r attribute.</summary>
    public StringValue c()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The t attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[1] as StringValue;
    }
}
