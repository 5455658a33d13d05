/// <summary>
/// The lvl element (Level, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class MultiLevelLevel : CompositeSchemaElement
{
    /// <summary>
    /// Child table: "pt" is the only child name this element lists.
    /// </summary>
    private static readonly string[] childNames = { "pt" };
    /// <summary>
    /// Namespace id for each entry of childNames, in the same order; 11 is the chart namespace.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11 };

    public MultiLevelLevel()
    {
    }

    public MultiLevelLevel(params XmlNode[] children)
        : base(children)
    {
    }

    public MultiLevelLevel(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MultiLevelLevel(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    /// <summary>
    /// Supplies the namespace array to the base class under the ChildKinds name.
    /// </summary>
    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // A "pt" child read in namespace 11 becomes a StringPointElement; other names and
        // namespaces go to the base class.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "pt": return new StringPointElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MultiLevelLevel>(deep);
    }

    /// <summary>Sets the pt child.</summary>
    public void a(StringPointElement value)
    {
        // AppendChild adds after the existing children rather than replacing one, so two calls
        // leave two pt children, in call order.
        this.AppendChild(value);
    }
}
