/// <summary>
/// The complex element (Complex, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class HyperlinkElement : ContainerElement
{
    /// <summary>
    /// The single attribute ext is in namespace id 26, not the element's own 27, so only a lookup
    /// that carries 26 finds it.
    /// </summary>
    private static readonly string[] attributeNames = { "ext" };
    private static readonly byte[] attributeNamespaces = { 26 };

    public HyperlinkElement()
    {
    }

    public override string ElementName
    {
        get { return "complex"; }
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
        // This element searches its attribute table in CreateChild. A request for (26, "ext")
        // returns an EnumConverter<ViewMode>, while (27, "ext") or any other pair goes to the
        // base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<ViewMode>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<HyperlinkElement>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetMode(EnumConverter<ViewMode> value)
    {
        // Slot 0 is the only attribute slot, matching the one entry in attributeNames.
        this.Attributes[0] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> ModeAttribute()
    {
        // Returns null if ext was never set or if the slot holds a different converter type.
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }
}
