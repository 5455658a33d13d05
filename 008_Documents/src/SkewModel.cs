/// <summary>
/// The skew element (Skew, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class SkewModel : ContainerElement
{
    /// <summary>
    /// Index i here is also the Attributes index that the setters and getters use, so reordering
    /// these arrays without changing the accessors sends every accessor to the wrong slot. Only ext
    /// carries namespace id 26; the rest use 0.
    /// </summary>
    private static readonly string[] attributeNames = { "ext", "id", "on", "offset", "origin", "matrix" };
    private static readonly byte[] attributeNamespaces = { 26, 0, 0, 0, 0, 0 };

    public SkewModel()
    {
    }

    public override string ElementName
    {
        get { return "skew"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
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
        // For example, on with id 0 matches i = 2 and yields a BoolConverter2, which reads t, f,
        // true or false. ext with id 0 matches no entry, because ext needs id 26, so it falls
        // through to the base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<ViewMode>();
                    // id, offset, origin and matrix are kept as plain text, with no parsing.
                    case 1: case 3: case 4: case 5: return new StringValue();
                    case 2: return new BoolConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SkewModel>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetLevel(EnumConverter<ViewMode> value)
    {
        // The setter names differ from the attribute names; each writes the slot of the attribute
        // named in its summary, here ext at slot 0.
        this.Attributes[0] = value;
    }

    /// <summary>Sets id.</summary>
    public void SetName(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets on.</summary>
    public void SetEnabled(BoolConverter2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets offset.</summary>
    public void SetAddress(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets origin.</summary>
    public void SetComment(StringValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets matrix.</summary>
    public void SetHost(StringValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> LevelAttribute()
    {
        // The getters cast with as, so an unset slot or one holding another type returns null
        // instead of throwing.
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }

    /// <summary>The id attribute.</summary>
    public StringValue NameAttribute()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The on attribute.</summary>
    public BoolConverter2 EnabledAttribute()
    {
        return this.Attributes[2] as BoolConverter2;
    }

    /// <summary>The offset attribute.</summary>
    public StringValue AddressAttribute()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The origin attribute.</summary>
    public StringValue CommentAttribute()
    {
        return this.Attributes[4] as StringValue;
    }

    /// <summary>The matrix attribute.</summary>
    public StringValue HostAttribute()
    {
        return this.Attributes[5] as StringValue;
    }
}
