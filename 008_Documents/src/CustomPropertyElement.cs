/// <summary>
/// The customPr element (CustomProperty of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CustomPropertyElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "name", "id" };
    private static readonly byte[] attributeNamespaces = { 0, 19 };

    public CustomPropertyElement()
    {
    }

    public CustomPropertyElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CustomPropertyElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CustomPropertyElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "customPr"; }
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
                    case 0: case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CustomPropertyElement>(deep);
    }

    /// <summary>Sets name.</summary>
    public void SetId(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets id.</summary>
    public void SetName(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue Id()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The id attribute.</summary>
    public StringValue Name()
    {
        return this.Attributes[1] as StringValue;
    }
}
