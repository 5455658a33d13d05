/// <summary>
/// The tab element (TabStop, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class TabStopElement : ContainerElement
{
    private static readonly string[] attributeNames = { "pos", "algn" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public TabStopElement()
    {
    }

    public override string ElementName
    {
        get { return "tab"; }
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
                    case 0: return new IntConverter();
                    case 1: return new EnumConverter<Alignment3>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TabStopElement>(deep);
    }

    /// <summary>Sets pos.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets algn.</summary>
    public void a(EnumConverter<Alignment3> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The pos attribute.</summary>
    public IntConverter EmailAttribute()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The pos attribute.</summary>
    public IntConverter b()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The algn attribute.</summary>
    public EnumConverter<Alignment3> BirthdayAttribute()
    {
        return this.Attributes[1] as EnumConverter<Alignment3>;
    }

    /// <summary>The algn attribute.</summary>
    public EnumConverter<Alignment3> a()
    {
        return this.Attributes[1] as EnumConverter<Alignment3>;
    }
}
