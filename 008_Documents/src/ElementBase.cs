using System.Collections.Generic;

/// <summary>
/// Base of the diagram sample data elements (sampData, styleData, clrData): a useDef attribute and
/// the sample data model as child content.
/// </summary>
internal abstract class ElementBase : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "useDef" };
    private static readonly byte[] attributeNamespaces = { 0 };

    protected ElementBase()
    {
    }

    protected ElementBase(params XmlNode[] children)
        : base(children)
    {
    }

    protected ElementBase(IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected ElementBase(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>The local name, as the sample data classes spell it.</summary>
    [SchemaDefault]
    public new virtual string ElementName()
    {
        return this.Schema.LocalName;
    }

    /// <summary>The namespace id, as the sample data classes spell it.</summary>
    [SchemaDefault]
    internal new virtual byte Category()
    {
        return this.Schema.NamespaceId;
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
        if (namespaceId == 0 && localName == "useDef")
        {
            return new BoolValue();
        }
        return base.CreateAttribute(namespaceId, localName);
    }
}
