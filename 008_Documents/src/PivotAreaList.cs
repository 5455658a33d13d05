using System.Collections.Generic;

/// <summary>
/// <para>List Of Pivot Areas.</para>
/// <para>When the object is serialized out as xml, its local name is pivotAreas.</para>
/// </summary>
/// <remarks>
/// The following table lists the possible child types:
/// <list type="bullet">
/// <item><description> <see cref="PivotArea"/> &lt;pivotArea&gt; </description></item>
/// </list>
/// </remarks>
internal class PivotAreaList : CompositeSchemaElement {
    /// <summary>
    /// Initializes a new instance of the <see cref="PivotAreaList"/> class.
    /// </summary>
    public PivotAreaList() : base() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotAreaList"/> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotAreaList(params XmlNode[] childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotAreaList"/> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotAreaList(IEnumerable<XmlNode> childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotAreaList"/> class from outer XML.
    /// </summary>
    /// <param name="outerXml">Specifies the outer XML of the element.</param>
    public PivotAreaList(string outerXml) : base(outerXml) {
    }

    /// <summary>
    /// Only count in no namespace is typed here, as an unsigned integer. Other attributes go to the
    /// base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string name) {
        switch (namespaceId) {
            case 0:
                switch (name) {
                    case "count":
                        return new UIntValue();
                }
                break;

            default:
                break;
        }
        return base.CreateAttribute(namespaceId, name);
    }

    /// <summary>
    /// Creates a duplicate of this node.
    /// </summary>
    /// <param name="deep">
    /// True to recursively clone the subtree under the specified node; false to clone only the node itself.</param>
    /// <returns>The cloned node.</returns>
    public override XmlNode CloneNode(bool deep) {
        // Passing the concrete type makes the copy a PivotAreaList.
        return CloneImp<PivotAreaList>(deep);
    }

    /// <summary>
    /// A child is recognized only as pivotArea in namespace 22, although this list reports
    /// namespace 53. A pivotArea under any other namespace id is not matched.
    /// </summary>
    internal override XmlNode CreateElement(byte namespaceId, string name) {
        switch (namespaceId) {
            case 22:
                switch (name) {
                    case "pivotArea":
                        return new PivotArea();
                }
                break;

            default:
                break;
        }
        // Unknown child names or namespaces yield null rather than an element.
        return null;
    }

    internal override bool IsFlagSet(Options version) {
        // True only when the version includes the Office2010 bit.
        return (Options.Office2010 & version) > 0;
    }

    /// <summary>
    /// The single zero id puts count in no namespace. It must stay the same length as s_attrsName.
    /// </summary>
    static byte[] s_attrsNsId = new byte[1];
    static string[] s_attrsName = new string[] {
            "count",
        };

    internal override byte[] ChildKinds { get { return s_attrsNsId; } }

    internal override string[] ChildNames { get { return s_attrsName; } }

    /// <summary>
    /// Gets or sets the count attribute.
    /// </summary>
    public UIntValue Count {
        // Index 0 is count's place in s_attrsName.
        get { return (UIntValue)this.Attributes[0]; }
        set { this.Attributes[0] = value; }
    }

    internal override int TypeId { get { return 12986; } }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "pivotAreas";
        }
    }

    internal override byte NamespaceId { get { return 53; } }
}
