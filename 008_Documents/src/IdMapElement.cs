/// <summary>
/// The idmap element (ShapeIdMap, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class IdMapElement : ContainerElement
{
    private static readonly string[] attributeNames = { "ext", "data" };
    private static readonly byte[] attributeNamespaces = { 26, 0 };

    public IdMapElement()
    {
    }

    public override string ElementName
    {
        get { return "idmap"; }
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
                    case 1: return new StringValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IdMapElement>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetCreated(EnumConverter<ViewMode> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets data.</summary>
    public void SetText(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> CreatedAttribute()
    {
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }

    /// <summary>The data attribute.</summary>
    public StringValue TextAttribute()
    {
        return this.Attributes[1] as StringValue;
    }
}
