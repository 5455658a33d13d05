/// <summary>
/// Base of the elements that share the content of SpaceBefore (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class SpacingElement : CompositeSchemaElement
{
    /// <summary>
    /// childNames and childNamespaces are parallel arrays: entry i of the second is the namespace
    /// id for entry i of the first. Edit them together and keep them the same length.
    /// </summary>
    private static readonly string[] childNames = { "spcPct", "spcPts" };
    private static readonly byte[] childNamespaces = { 10, 10 };

    protected SpacingElement()
    {
    }

    protected SpacingElement(params XmlNode[] children)
        : base(children)
    {
    }

    protected SpacingElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected SpacingElement(string outerXml)
        : base(outerXml)
    {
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

    /// <summary>
    /// A typed child is built only for spcPct or spcPts under namespace 10. Any other name, or
    /// either name under another id, is handed to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "spcPct": return new SpacingPercentElement();
                case "spcPts": return new SpacingPointsElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>The spcPct child.</summary>
    public SpacingPercentElement GetSpacingPercent()
    {
        // The indexes 0 and 1 match the positions of spcPct and spcPts in childNames.
        return this.GetElement<SpacingPercentElement>(0);
    }

    /// <summary>The spcPts child.</summary>
    public SpacingPointsElement GetSpacingPoints()
    {
        return this.GetElement<SpacingPointsElement>(1);
    }
}
