/// <summary>
/// Base of the elements that share the content of RichText (namespace 11);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class TextBodyBase : CompositeSchemaElement
{
    private static readonly string[] childNames = { "bodyPr", "lstStyle", "p" };
    private static readonly byte[] childNamespaces = { 10, 10, 10 };

    protected TextBodyBase()
    {
    }

    protected TextBodyBase(params XmlNode[] children)
        : base(children)
    {
    }

    protected TextBodyBase(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected TextBodyBase(string outerXml)
        : base(outerXml)
    {
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "bodyPr": return new BodyPropertiesElement();
                case "lstStyle": return new ListStyleElement();
                case "p": return new ParagraphElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
