/// <summary>
/// The legacyDrawingHF element (LegacyDrawingHeaderFooter of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ILegacyDrawingHeaderFooterElement : CompositeSchemaElement
{
    /// <summary>
    /// As with legacyDrawing, the only attribute is id in namespace id 19, which is a different id
    /// from the element's own 22.
    /// </summary>
    private static readonly string[] attributeNames = { "id" };
    private static readonly byte[] attributeNamespaces = { 19 };

    public ILegacyDrawingHeaderFooterElement()
    {
    }

    public ILegacyDrawingHeaderFooterElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ILegacyDrawingHeaderFooterElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ILegacyDrawingHeaderFooterElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "legacyDrawingHF"; }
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
        // Only (19, "id") matches, at i = 0, and it yields a StringValue; the same name with
        // namespace id 0 or 22 falls to the base.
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
        return this.CloneElement<ILegacyDrawingHeaderFooterElement>(deep);
    }

    /// <summary>Sets id.</summary>
    public void a(StringValue value)
    {
        // Both a overloads touch slot 0: this one writes it, and the parameterless one reads it
        // back.
        this.Attributes[0] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue a()
    {
        // The as-cast gives null for an absent id, so code that reads the relationship text must
        // handle that case.
        return this.Attributes[0] as StringValue;
    }
}
