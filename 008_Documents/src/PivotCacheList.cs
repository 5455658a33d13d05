using System.Collections.Generic;

/// <summary>
/// <para>List Of Pivot Caches.</para>
/// <para>When the object is serialized out as xml, its local name is pivotCaches.</para>
/// </summary>
/// <remarks>
/// The following table lists the possible child types:
/// <list type="bullet">
/// <item><description> <see cref="PivotCacheElement"/> &lt;pivotCache&gt; </description></item>
/// </list>
/// </remarks>
internal class PivotCacheList : CompositeSchemaElement {
    /// <summary>
    /// Initializes a new instance of the <see cref="PivotCacheList"/> class.
    /// </summary>
    public PivotCacheList() : base() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotCacheList"/> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotCacheList(params XmlNode[] childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotCacheList"/> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotCacheList(IEnumerable<XmlNode> childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotCacheList"/> class from outer XML.
    /// </summary>
    /// <param name="outerXml">Specifies the outer XML of the element.</param>
    public PivotCacheList(string outerXml) : base(outerXml) {
    }

    /// <summary>
    /// Only pivotCache in namespace 22 produces a child, a PivotCacheElement. Any other name or
    /// namespace returns null.
    /// </summary>
    internal override XmlNode CreateElement(byte namespaceId, string name) {
        switch (namespaceId) {
            case 22:
                switch (name) {
                    case "pivotCache":
                        return new PivotCacheElement();
                }
                break;

            default:
                break;
        }
        return null;
    }

    /// <summary>
    /// Creates a duplicate of this node.
    /// </summary>
    /// <param name="deep">
    /// True to recursively clone the subtree under the specified node; false to clone only the node itself.</param>
    /// <returns>The cloned node.</returns>
    public override XmlNode CloneNode(bool deep) {
        // Passing the concrete type makes the copy a PivotCacheList; deep decides whether the
        // pivotCache children are copied.
        return CloneImp<PivotCacheList>(deep);
    }

    internal override bool IsFlagSet(Options version) {
        // True only when the version includes the Office2010 bit.
        return (Options.Office2010 & version) > 0;
    }

    internal override int TypeId { get { return 12904; } }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "pivotCaches";
        }
    }

    /// <summary>
    /// The list itself is in namespace 53, while its pivotCache children are looked up in namespace
    /// 22.
    /// </summary>
    internal override byte NamespaceId { get { return 53; } }
}
