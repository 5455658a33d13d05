using System.Collections.Generic;

/// <summary>
/// <para>Pivot Edit Content.</para>
/// <para>When the object is serialized out as xml, its local name is pivotEdits.</para>
/// </summary>
/// <remarks>
/// The following table lists the possible child types:
/// <list type="bullet">
/// <item><description> <see cref="PivotEdit"/> &lt;pivotEdit&gt; </description></item>
/// </list>
/// </remarks>
internal class PivotEditList : CompositeSchemaElement {
    /// <summary>
    /// Initializes a new instance of the <see cref="PivotEditList" /> class.
    /// </summary>
    public PivotEditList() : base() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotEditList" /> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotEditList(params XmlNode[] childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotEditList" /> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotEditList(IEnumerable<XmlNode> childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotEditList"/> class from outer XML.
    /// </summary>
    /// <param name="outerXml">Specifies the outer XML of the element.</param>
    public PivotEditList(string outerXml) : base(outerXml) {
    }

    /// <summary>
    /// Only pivotEdit in namespace 53 is accepted. Any other child name or namespace returns null.
    /// </summary>
    internal override XmlNode CreateElement(byte namespaceId, string name) {
        switch (namespaceId) {
            case 53:
                switch (name) {
                    case "pivotEdit":
                        return new PivotEdit();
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
        // Passing the concrete type makes the copy a PivotEditList; deep decides whether the
        // pivotEdit children come along.
        return CloneImp<PivotEditList>(deep);
    }

    internal override bool IsFlagSet(Options version) {
        // True only when the version includes the Office2010 bit.
        return (Options.Office2010 & version) > 0;
    }

    internal override int TypeId { get { return 12972; } }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "pivotEdits";
        }
    }

    /// <summary>
    /// Matches the namespace its pivotEdit children are looked up in.
    /// </summary>
    internal override byte NamespaceId { get { return 53; } }
}
