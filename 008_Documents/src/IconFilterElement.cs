/// <summary>
/// The iconFilter element (IconFilter of SpreadsheetML, namespace 22): the icon set and the icon
/// index a filter column matches.
/// </summary>
internal class IconFilterElement : ContainerElement
{
    /// <summary>
    /// iconSet is in slot 0 and iconId in slot 1, and both have namespace id 0.
    /// </summary>
    private static readonly string[] attributeNames = { "iconSet", "iconId" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public IconFilterElement()
    {
    }

    public override string ElementName
    {
        get { return "iconFilter"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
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
        // Both the name and the namespace must match: (0, "iconSet") returns an
        // EnumConverter<IconSetType3>, (0, "iconId") returns a UIntValue, and anything else goes
        // to the base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<IconSetType3>();
                    case 1: return new UIntValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IconFilterElement>(deep);
    }

    /// <summary>Sets iconId.</summary>
    public void a(UIntValue value)
    {
        // The two setters share the name a and are told apart by parameter type: a UIntValue goes
        // to slot 1 and an EnumConverter<IconSetType3> goes to slot 0.
        this.Attributes[1] = value;
    }

    /// <summary>Sets iconSet.</summary>
    public void a(EnumConverter<IconSetType3> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The iconId attribute.</summary>
    public UIntValue a()
    {
        // Returns null when iconId is absent; otherwise it is the unsigned value held in slot 1.
        return this.Attributes[1] as UIntValue;
    }

    /// <summary>The iconSet attribute.</summary>
    public EnumConverter<IconSetType3> b()
    {
        // Reads slot 0, giving null when iconSet is unset or holds another converter type.
        return this.Attributes[0] as EnumConverter<IconSetType3>;
    }
}
