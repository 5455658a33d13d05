/// <summary>
/// The textpath element (TextPath, namespace 26); its accessors carry the
/// converters' names.
/// </summary>
internal class CellTarget2 : ContainerElement
{
    private static readonly string[] attributeNames = { "id", "style", "on", "fitshape", "fitpath", "trim", "xscale", "string" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0 };

    public CellTarget2()
    {
    }

    public override string ElementName
    {
        get { return "textpath"; }
    }

    internal override byte NamespaceId
    {
        get { return 26; }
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
                    case 0: case 1: case 7: return new StringValue();
                    case 2: case 3: case 4: case 5: case 6: return new BoolConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellTarget2>(deep);
    }

    /// <summary>Sets id.</summary>
    public void b(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets style.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets on.</summary>
    public void c(BoolConverter2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets fitshape.</summary>
    public void a(BoolConverter2 value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets fitpath.</summary>
    public void d(BoolConverter2 value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets trim.</summary>
    public void e(BoolConverter2 value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets xscale.</summary>
    public void b(BoolConverter2 value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets string.</summary>
    public void c(StringValue value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue c()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The style attribute.</summary>
    public StringValue p()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The on attribute.</summary>
    public BoolConverter2 b()
    {
        return this.Attributes[2] as BoolConverter2;
    }

    /// <summary>The fitshape attribute.</summary>
    public BoolConverter2 g()
    {
        return this.Attributes[3] as BoolConverter2;
    }

    /// <summary>The fitpath attribute.</summary>
    public BoolConverter2 o()
    {
        return this.Attributes[4] as BoolConverter2;
    }

    /// <summary>The trim attribute.</summary>
    public BoolConverter2 j()
    {
        return this.Attributes[5] as BoolConverter2;
    }

    /// <summary>The xscale attribute.</summary>
    public BoolConverter2 n()
    {
        return this.Attributes[6] as BoolConverter2;
    }

    /// <summary>The string attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[7] as StringValue;
    }
}
