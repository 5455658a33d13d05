/// <summary>
/// The r element (Run, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RunNode : CompositeSchemaElement
{
    private static readonly string[] childNames = { "rPr", "t" };
    private static readonly byte[] childNamespaces = { 10, 10 };

    public RunNode()
    {
    }

    public RunNode(params XmlNode[] children)
        : base(children)
    {
    }

    public RunNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RunNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "r"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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
                case "rPr": return new RunPropertiesElement();
                case "t": return new TextNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RunNode>(deep);
    }
}
