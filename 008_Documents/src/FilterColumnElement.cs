/// <summary>
/// The filterColumn element (FilterColumn of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FilterColumnElement : CompositeSchemaElement
{
    /// <summary>
    /// The order fixes the slots (colId 0, hiddenButton 1, showButton 2). It is used both by the
    /// index switch in CreateAttribute and by the accessors below.
    /// </summary>
    private static readonly string[] attributeNames = { "colId", "hiddenButton", "showButton" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public FilterColumnElement()
    {
    }

    public FilterColumnElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FilterColumnElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FilterColumnElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "filterColumn"; }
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
    /// A linear search on name plus namespace, where the index then picks the type: colId becomes a
    /// UIntValue and both button flags a BoolValue. For example, ("showButton", 0) matches at i = 2
    /// and lands in the shared case 1 / case 2 branch.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new UIntValue();
                    case 1: case 2: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Five filter kinds in namespace 22 map to their own element types; anything else is resolved
    /// by the base factory.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "customFilters": return new CustomFiltersElement();
                case "dynamicFilter": return new DynamicFilter2();
                case "filters": return new FiltersElement();
                case "iconFilter": return new IconFilterElement();
                case "top10": return new Top10Element();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FilterColumnElement>(deep);
    }

    /// <summary>Sets colId.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets hiddenButton.</summary>
    public void b(BoolValue value)
    {
        // b(BoolValue) sets hiddenButton and a(BoolValue) sets showButton, so with the same
        // parameter type only the letter picks the flag.
        this.Attributes[1] = value;
    }

    /// <summary>Sets showButton.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The colId attribute.</summary>
    public UIntValue n()
    {
        // Because of the as cast, this is null when colId is unset or the slot holds another type.
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The hiddenButton attribute.</summary>
    public BoolValue r()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The showButton attribute.</summary>
    public BoolValue c()
    {
        return this.Attributes[2] as BoolValue;
    }
}
