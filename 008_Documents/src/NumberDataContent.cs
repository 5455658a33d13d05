/// <summary>
/// Base of the elements that share the content of NumberLiteral (namespace 11);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class NumberDataContent : CompositeSchemaElement
{
    /// <summary>
    /// Child names in the order formatCode, ptCount, pt, extLst, shared by every subclass.
    /// </summary>
    private static readonly string[] childNames = { "formatCode", "ptCount", "pt", "extLst" };
    /// <summary>
    /// One namespace id per child name; all four are 11.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11 };

    protected NumberDataContent()
    {
    }

    protected NumberDataContent(params XmlNode[] children)
        : base(children)
    {
    }

    protected NumberDataContent(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected NumberDataContent(string outerXml)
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
        // In namespace 11, "formatCode" gives a FormatCodeElement, "pt" a NumericPointElement and
        // "ptCount" a PointCountElement; cases match by name, so their order here is free, and
        // "extLst" and other namespaces go to the base.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "formatCode": return new FormatCodeElement();
                case "pt": return new NumericPointElement();
                case "ptCount": return new PointCountElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
