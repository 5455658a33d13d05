/// <summary>
/// The dimension element (SheetDimension of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class DimensionElement : CompositeSchemaElement
{
    /// <summary>
    /// The one attribute, ref, has namespace 0 and sits at index 0, which is the Attributes slot
    /// the setter writes.
    /// </summary>
    private static readonly string[] attributeNames = { "ref" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public DimensionElement()
    {
    }

    public DimensionElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DimensionElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DimensionElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dimension"; }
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
    /// Name and namespace must match together, and then ref is given a StringValue, so the range
    /// text is held as a string rather than parsed into cells. Every unmatched pair goes to the
    /// base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DimensionElement>(deep);
    }

    /// <summary>Sets ref, the used range.</summary>
    public void a(StringValue value)
    {
        // Only a setter is declared for ref; code that needs the value back reads Attributes[0]
        // itself.
        this.Attributes[0] = value;
    }
}
