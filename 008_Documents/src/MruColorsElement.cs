/// <summary>
/// The mruColors element (MruColors of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class MruColorsElement : CompositeSchemaElement
{
    /// <summary>
    /// Empty: the element defines no attributes of its own.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    /// <summary>
    /// Kept empty so it stays the same length as attributeNames.
    /// </summary>
    private static readonly byte[] attributeNamespaces = {  };

    public MruColorsElement()
    {
    }

    public MruColorsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public MruColorsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MruColorsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "mruColors"; }
    }

    internal override byte NamespaceId
    {
        // Id 22, the SpreadsheetML main URI in NamespaceTable.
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Only children in namespace 22 are typed here: "color" there becomes a ColorElement, and
        // any other name or namespace is passed to base.CreateNamespacedChild.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "color": return new ColorElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MruColorsElement>(deep);
    }
}
