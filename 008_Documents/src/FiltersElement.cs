/// <summary>
/// The filters element (Filters of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FiltersElement : CompositeSchemaElement
{
    /// <summary>
    /// blank is slot 0 and calendarType is slot 1; both the accessors and the index switch in
    /// CreateAttribute depend on this order.
    /// </summary>
    private static readonly string[] attributeNames = { "blank", "calendarType" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public FiltersElement()
    {
    }

    public FiltersElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FiltersElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FiltersElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "filters"; }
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

    /// <summary>
    /// ("blank", 0) stops at i = 0 and gives a BoolValue, while ("calendarType", 0) stops at i = 1
    /// and gives an EnumConverter over CalendarType2. Unmatched pairs go to the base factory.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new BoolValue();
                    case 1: return new EnumConverter<CalendarType2>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only filter in namespace 22 gets a typed element here, a FilterElement; everything else is
    /// left to the base factory.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "filter": return new FilterElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FiltersElement>(deep);
    }

    /// <summary>Sets blank.</summary>
    public void a(BoolValue value)
    {
        // The two a setters differ only by parameter type, so a bare null argument is ambiguous
        // and needs a cast to pick blank or calendarType.
        this.Attributes[0] = value;
    }

    /// <summary>Sets calendarType.</summary>
    public void a(EnumConverter<CalendarType2> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The blank attribute.</summary>
    public BoolValue b()
    {
        // Getter letters are swapped against the setters: b() reads blank (slot 0), and a() reads
        // calendarType (slot 1).
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The calendarType attribute.</summary>
    public EnumConverter<CalendarType2> a()
    {
        return this.Attributes[1] as EnumConverter<CalendarType2>;
    }
}
