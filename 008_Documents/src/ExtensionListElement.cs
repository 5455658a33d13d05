/// <summary>
/// The extLst element (ExtensionListElement of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ExtensionListElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public ExtensionListElement()
    {
    }

    public ExtensionListElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ExtensionListElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ExtensionListElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "extLst"; }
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

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ExtensionListElement>(deep);
    }
}
