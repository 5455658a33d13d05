/// <summary>
/// The pageSetup element (PageSetup, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class PageSetupElement2 : ContainerElement
{
    private static readonly string[] attributeNames = { "paperSize", "firstPageNumber", "orientation", "blackAndWhite", "draft", "useFirstPageNumber", "horizontalDpi", "verticalDpi", "copies" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0, 0 };

    public PageSetupElement2()
    {
    }

    public override string ElementName
    {
        get { return "pageSetup"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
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
                    case 0: case 8: return new UIntValue();
                    case 1: case 6: case 7: return new IntConverter();
                    case 2: return new EnumConverter<PageOrientation>();
                    case 3: case 4: case 5: return new BoolValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PageSetupElement2>(deep);
    }

    /// <summary>Sets paperSize.</summary>
    public void b(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets firstPageNumber.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets orientation.</summary>
    public void a(EnumConverter<PageOrientation> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets blackAndWhite.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets draft.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets useFirstPageNumber.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets horizontalDpi.</summary>
    public void c(IntConverter value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets verticalDpi.</summary>
    public void b(IntConverter value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>Sets copies.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[8] = value;
    }

    /// <summary>The useFirstPageNumber attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[5] as BoolValue;
    }

    /// <summary>The paperSize attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The firstPageNumber attribute.</summary>
    public IntConverter n()
    {
        return this.Attributes[1] as IntConverter;
    }

    /// <summary>The orientation attribute.</summary>
    public EnumConverter<PageOrientation> o()
    {
        return this.Attributes[2] as EnumConverter<PageOrientation>;
    }

    /// <summary>The blackAndWhite attribute.</summary>
    public BoolValue p()
    {
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The draft attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[4] as BoolValue;
    }

    /// <summary>The horizontalDpi attribute.</summary>
    public IntConverter a()
    {
        return this.Attributes[6] as IntConverter;
    }

    /// <summary>The verticalDpi attribute.</summary>
    public IntConverter q()
    {
        return this.Attributes[7] as IntConverter;
    }

    /// <summary>The copies attribute.</summary>
    public UIntValue j()
    {
        return this.Attributes[8] as UIntValue;
    }
}
