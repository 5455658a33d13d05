/// <summary>
/// The si element (SharedStringItem of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SharedStringElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public SharedStringElement()
    {
    }

    public SharedStringElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SharedStringElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SharedStringElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "si"; }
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
        return this.CloneElement<SharedStringElement>(deep);
    }
}
