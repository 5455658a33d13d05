using System.Collections.Generic;

/// <summary>
/// <para>Pivot Change Content.</para>
/// <para>When the object is serialized out as xml, its local name is pivotChanges.</para>
/// </summary>
/// <remarks>
/// The following table lists the possible child types:
/// <list type="bullet">
/// <item><description> <see cref="PivotChange"/> &lt;pivotChange&gt; </description></item>
/// </list>
/// </remarks>
[Display(Options.Office2010)]
[ChildType(typeof(PivotChange), Options.Office2010)]
internal class PivotChangeList : CompositeSchemaElement {
    /// <summary>
    /// Initializes a new instance of the <see cref="PivotChangeList" /> class.
    /// </summary>
    public PivotChangeList() : base() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotChangeList" /> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotChangeList(params XmlNode[] childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotChangeList" /> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotChangeList(IEnumerable<XmlNode> childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotChangeList"/> class from outer XML.
    /// </summary>
    /// <param name="outerXml">Specifies the outer XML of the element.</param>
    public PivotChangeList(string outerXml) : base(outerXml) {
    }

    /// <summary>
    /// Only pivotChange in namespace 53 is accepted. Any other child name or namespace returns
    /// null.
    /// </summary>
    internal override XmlNode CreateElement(byte namespaceId, string name) {
        switch (namespaceId) {
            case 53:
                switch (name) {
                    case "pivotChange":
                        return new PivotChange();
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
        // Passing the concrete type makes the copy a PivotChangeList; deep decides whether the
        // pivotChange children come along.
        return CloneImp<PivotChangeList>(deep);
    }

    internal override bool IsFlagSet(Options version) {
        // True only when the version includes the Office2010 bit.
        return (Options.Office2010 & version) > 0;
    }

    internal override int TypeId { get { return 12973; } }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "pivotChanges";
        }
    }

    /// <summary>
    /// Matches the namespace its pivotChange children are looked up in.
    /// </summary>
    internal override byte NamespaceId { get { return 53; } }
}
