/// <summary>
/// The customProperties element (CustomProperties of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CustomPropertiesElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public CustomPropertiesElement()
    {
    }

    public CustomPropertiesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CustomPropertiesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CustomPropertiesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "customProperties"; }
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "customPr": return new CustomPropertyElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CustomPropertiesElement>(deep);
    }
}
