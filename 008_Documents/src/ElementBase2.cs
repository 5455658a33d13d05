/// <summary>
/// The fill element (FillExtendedProperties, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class ElementBase2 : ContainerElement
{
    /// <summary>
    /// Attribute tables of a leaf element: ext is qualified with namespace 26, unlike the element's
    /// own namespace 27, and type is unqualified.
    /// </summary>
    private static readonly string[] attributeNames = { "ext", "type" };
    private static readonly byte[] attributeNamespaces = { 26, 0 };

    public ElementBase2()
    {
    }

    public override string ElementName
    {
        get { return "fill"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
    }

    /// <summary>
    /// Because AttributeNames is declared, ElementSchema keeps these as attribute tables and does
    /// not move child tables into them.
    /// </summary>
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
        // The same name with another namespace does not match: ("ext", 26) gives
        // EnumConverter<ViewMode>, but ("ext", 0) falls to the base; index 1, type in namespace 0,
        // gives EnumConverter<StepKind>.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<ViewMode>();
                    case 1: return new EnumConverter<StepKind>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ElementBase2>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetPeriod(EnumConverter<ViewMode> value)
    {
        // Setter and getter slots follow attributeNames, ext in slot 0 and type in slot 1; the
        // getters return null if the slot holds another type.
        this.Attributes[0] = value;
    }

    /// <summary>Sets type.</summary>
    public void SetStep(EnumConverter<StepKind> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> PeriodAttribute()
    {
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<StepKind> StepAttribute()
    {
        return this.Attributes[1] as EnumConverter<StepKind>;
    }
}
