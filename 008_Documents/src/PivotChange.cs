using System.Collections.Generic;

/// <summary>
/// <para>Pivot Change.</para>
/// <para>When the object is serialized out as xml, its local name is pivotChange.</para>
/// </summary>
[Display(Options.Office2010)]
[ChildType(typeof(ExtensionList), Options.Office2010)]
[ChildType(typeof(EditValue), Options.Office2010)]
[ChildType(typeof(TupleItems), Options.Office2010)]
internal class PivotChange : CompositeSchemaElement {
    /// <summary>
    /// Initializes a new instance of the <see cref="PivotChange" /> class.
    /// </summary>
    public PivotChange() : base() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotChange" /> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotChange(params XmlNode[] childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotChange" /> class with the specified child elements.
    /// </summary>
    /// <param name="childParts">Specifies the child elements.</param>
    public PivotChange(IEnumerable<XmlNode> childParts) : base(childParts) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotChange"/> class from outer XML.
    /// </summary>
    /// <param name="outerXml">Specifies the outer XML of the element.</param>
    public PivotChange(string outerXml) : base(outerXml) {
    }

    /// <summary>
    /// Children are matched only in namespace 53, the same id this element reports. Each of the
    /// three names yields its own type, and anything else returns null.
    /// </summary>
    internal override XmlNode CreateElement(byte namespaceId, string name) {
        switch (namespaceId) {
            case 53:
                switch (name) {
                    case "editValue":
                        return new EditValue();
                    case "tupleItems":
                        return new TupleItems();
                    case "extLst":
                        return new ExtensionList();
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
        return CloneImp<PivotChange>(deep);
    }


    /// <summary>
    /// allocationMethod is read into the AllocationMode enum and weightExpression is kept as a
    /// string. Unmatched attributes fall through to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte prefix, string name) {
        switch(prefix) {
            case 0:
                switch (name) {
                    case "allocationMethod":
                        return new EnumConverter<AllocationMode>();
                    case "weightExpression":
                        return new StringValue();
                    default:
                        break;
                }
                break;
            default:
                break;
        }
        return base.CreateAttribute(prefix, name);
    }


    internal override bool IsFlagSet(Options version) {
        return (Options.Office2010 & version) > 0;
    }

    /// <summary>
    /// Gets the allocation method attribute.
    /// </summary>
    public EnumConverter<AllocationMode> AllocationMethod {
        // Index 0 follows allocationMethod's place in s_attrsName, and weightExpression below uses
        // index 1.
        get { return (EnumConverter<AllocationMode>)this.Attributes[0]; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>
    /// Gets the weight expression attribute.
    /// </summary>
    public StringValue WeightExpression {
        get { return (StringValue)this.Attributes[1]; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>
    /// Gets or sets the edit value child element.
    /// </summary>
    public EditValue EditValue {
        // Child slot indexes follow s_childName: editValue is 0, tupleItems is 1 and extLst is 2.
        get { return this.GetElement<EditValue>(0); }
        set { this.SetElement<EditValue>(0, value); }
    }

    /// <summary>
    /// Gets or sets the tuple items child element.
    /// </summary>
    public TupleItems TupleItems {
        get { return this.GetElement<TupleItems>(1); }
        set { this.SetElement<TupleItems>(1, value); }
    }

    /// <summary>
    /// Gets or sets the extension list child element.
    /// </summary>
    public ExtensionList ExtensionList {
        get { return this.GetElement<ExtensionList>(2); }
        set { this.SetElement<ExtensionList>(2, value); }
    }

    /// <summary>
    /// Both attributes are in no namespace. This array and s_attrsName are read in parallel, so
    /// their lengths and order must match.
    /// </summary>
    static byte[] s_attrsNsId = new byte[] {
            0,
            0,
        };
    static string[] s_attrsName = new string[] {
            "allocationMethod",
            "weightExpression",
        };
    /// <summary>
    /// Parallel to s_childName: every child is in namespace 53. The order here fixes the slot index
    /// used by GetElement and SetElement.
    /// </summary>
    static readonly byte[] s_childNsId = new byte[] { 53, 53, 53 };
    static readonly string[] s_childName = new[] { "editValue", "tupleItems", "extLst" };

    internal override byte[] ChildKinds { get { return s_attrsNsId; } }

    internal override string[] ChildNames { get { return s_attrsName; } }

    internal override byte[] ElementKinds { get { return s_childNsId; } }

    internal override string[] ElementNames { get { return s_childName; } }

    internal override int TypeId { get { return 12980; } }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "pivotChange";
        }
    }

    internal override byte NamespaceId { get { return 53; } }

    internal override Quadrant2 DefaultMode {
        get { return Quadrant2.Default; }
    }
}
