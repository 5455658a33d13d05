/// <summary>
/// The pathLst element (PathList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PathListTarget : CompositeSchemaElement
{
    private static readonly string[] childNames = { "path" };
    private static readonly byte[] childNamespaces = { 10 };

    public PathListTarget()
    {
    }

    public PathListTarget(params XmlNode[] children)
        : base(children)
    {
    }

    public PathListTarget(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PathListTarget(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pathLst"; }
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
                case "path": return new PathSource();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PathListTarget>(deep);
    }
}
