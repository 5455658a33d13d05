/// <summary>
/// The customFilters element (CustomFilters of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CustomFiltersElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "and" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public CustomFiltersElement()
    {
    }

    public CustomFiltersElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CustomFiltersElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CustomFiltersElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "customFilters"; }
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

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "customFilter": return new CustomFilterElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CustomFiltersElement>(deep);
    }

    /// <summary>Sets and.</summary>
    public void SetAnd(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The and attribute.</summary>
    public BoolValue And()
    {
        return this.Attributes[0] as BoolValue;
    }
}
