using System;

/// <summary>
/// <para>Pivot Field Flags.</para>
/// <para>When the object is serialized out as xml, its local name is pivotField.</para>
/// </summary>
[Display(Options.Office2010)]
internal class PivotField : ContainerElement {

    /// <summary>
    /// fillDownLabels and ignore in no namespace are both booleans. Any other attribute falls
    /// through to the base class.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string name) {
        switch (namespaceId) {
            case 0:
                switch (name) {
                    case "fillDownLabels":
                        return new BoolValue();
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
        // Passing the concrete type makes the copy a PivotField.
        return CloneImp<PivotField>(deep);
    }


    internal override bool IsFlagSet(Options version) {
        return (Options.Office2010 & version) > 0;
    }
    /// <summary>
    /// Two zero ids put both attributes in no namespace. The order of s_childName sets the indexes:
    /// fillDownLabels is 0 and ignore is 1.
    /// </summary>
    static readonly byte[] s_childNsId = new byte[2];
    static readonly string[] s_childName = new[] { "fillDownLabels", "ignore" };

    internal override byte[] ChildKinds { get { return s_childNsId; } }

    internal override string[] ChildNames { get { return s_childName; } }

    internal override int TypeId { get { return 12910; } }

    /// <summary>
    /// Gets or sets the fill down labels attribute.
    /// </summary>
    public BoolValue FillDownLabels {
        get { return (BoolValue)this.Attributes[0]; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>
    /// Gets or sets the ignore attribute.
    /// </summary>
    public BoolValue Ignore {
        // Index 1 is ignore's place in s_childName.
        get { return (BoolValue)this.Attributes[1]; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "pivotField";
        }
    }

    internal override byte NamespaceId { get { return 53; } }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotField"/> class.
    /// </summary>
    public PivotField() {
    }
}
