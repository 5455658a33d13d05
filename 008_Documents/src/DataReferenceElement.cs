/// <summary>
/// The dataRef element (DataReference of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class DataReferenceElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "ref", "name", "sheet", "id" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 19 };

    public DataReferenceElement()
    {
    }

    public DataReferenceElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DataReferenceElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataReferenceElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dataRef"; }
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
                    case 0: case 1: case 2: case 3: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DataReferenceElement>(deep);
    }

    /// <summary>Sets ref.</summary>
    public void SetReference(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets name.</summary>
    public void SetName(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets sheet.</summary>
    public void SetSheet(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets id.</summary>
    public void SetId(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The ref attribute.</summary>
    public StringValue Reference()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The name attribute.</summary>
    public StringValue Name()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The sheet attribute.</summary>
    public StringValue Sheet()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The id attribute.</summary>
    public StringValue Id()
    {
        return this.Attributes[3] as StringValue;
    }
}
