/// <summary>
/// The colormenu element (ColorMenu, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorMenuElement : ContainerElement
{
    private static readonly string[] attributeNames = { "ext", "strokecolor", "fillcolor", "shadowcolor", "extrusioncolor" };
    private static readonly byte[] attributeNamespaces = { 26, 0, 0, 0, 0 };

    public ColorMenuElement()
    {
    }

    public override string ElementName
    {
        get { return "colormenu"; }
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
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<ViewMode>();
                    case 1: case 2: case 3: case 4: return new StringValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorMenuElement>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetMode(EnumConverter<ViewMode> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets strokecolor.</summary>
    public void SetShadowColor(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets fillcolor.</summary>
    public void SetStrokeColor(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets shadowcolor.</summary>
    public void SetKeyword(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets extrusioncolor.</summary>
    public void SetFillColor(StringValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> ModeAttribute()
    {
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }

    /// <summary>The strokecolor attribute.</summary>
    public StringValue ShadowColorAttribute()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The fillcolor attribute.</summary>
    public StringValue StrokeColorAttribute()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The shadowcolor attribute.</summary>
    public StringValue KeywordAttribute()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The extrusioncolor attribute.</summary>
    public StringValue FillColorAttribute()
    {
        return this.Attributes[4] as StringValue;
    }
}
