/// <summary>
/// The protectedRanges element (ProtectedRanges of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ProtectedRangesElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public ProtectedRangesElement()
    {
    }

    public ProtectedRangesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ProtectedRangesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ProtectedRangesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "protectedRanges"; }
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
                case "protectedRange": return new ProtectedRangeXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ProtectedRangesElement>(deep);
    }
}
