/// <summary>
/// The ignoredErrors element (IgnoredErrors of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class IgnoredErrorsContainer : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public IgnoredErrorsContainer()
    {
    }

    public IgnoredErrorsContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public IgnoredErrorsContainer(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public IgnoredErrorsContainer(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "ignoredErrors"; }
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
                case "ignoredError": return new IgnoredErrorXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IgnoredErrorsContainer>(deep);
    }
}
