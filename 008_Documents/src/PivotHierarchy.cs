using System;

/// <summary>
/// <para>Pivot Hierarchy Flags.</para>
/// <para>When the object is serialized out as xml, its local name is pivotHierarchy.</para>
/// </summary>
[Display(Options.Office2010)]
internal class PivotHierarchy : ContainerElement {

    /// <summary>
    /// Only ignore in no namespace is typed here, as a boolean. Anything else goes to the base
    /// class.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string name) {
        switch (namespaceId) {
            case 0:
                switch (name) {
                    case "ignore":
                        return new BoolValue();
                }
                break;

            default:
                break;

        }
        return base.CreateChild(namespaceId, name);
    }
    /// <summary>
    /// Creates a duplicate of this node.
    /// </summary>
    /// <param name="deep">
    /// True to recursively clone the subtree under the specified node; false to clone only the node itself.</param>
    /// <returns>The cloned node.</returns>
    public override XmlNode CloneNode(bool deep) {
        // Passing the concrete type makes the copy a PivotHierarchy.
        return CloneImp<PivotHierarchy>(deep);
    }


    internal override bool IsFlagSet(Options version) {
        return (Options.Office2010 & version) > 0;
    }
    /// <summary>
    /// One zero id, so ignore is in no namespace. It must stay the same length as s_childName.
    /// </summary>
    static readonly byte[] s_childNsId = new byte[1];
    static readonly string[] s_childName = new[] { "ignore" };

    internal override byte[] ChildKinds { get { return s_childNsId; } }

    internal override string[] ChildNames { get { return s_childName; } }

    internal override int TypeId { get { return 12918; } }

    /// <summary>
    /// Gets or sets the ignore attribute.
    /// </summary>
    public BoolValue Ignore {
        // Index 0 is ignore's place in s_childName.
        get { return (BoolValue)this.Attributes[0]; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "pivotHierarchy";
        }
    }

    internal override byte NamespaceId { get { return 53; } }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotHierarchy"/> class.
    /// </summary>
    public PivotHierarchy() {
    }
}
