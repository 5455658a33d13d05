/// <summary>
/// <para>Pivot Cache Definition.</para>
/// <para>When the object is serialized out as xml, its local name is pivotCacheDefinition.</para>
/// </summary>
[Display(Options.Office2010)]
internal class PivotCacheDefinition : ContainerElement {

    /// <summary>
    /// Only attributes in no namespace (id 0) are typed here, each name to its own value type. Any
    /// other name, or a known name in another namespace, falls through to the base class.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string name) {
        switch (namespaceId) {
            case 0:
                switch (name) {
                    case "slicerData":
                        return new BoolValue();
                    case "pivotCacheId":
                        return new UIntValue();
                    case "supportSubqueryNonVisual":
                        return new BoolValue();
                    case "supportSubqueryCalcMem":
                        return new BoolValue();
                    case "supportAddCalcMems":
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
        // Passing the concrete type makes the copy a PivotCacheDefinition; deep decides whether
        // the subtree is copied too.
        return CloneImp<PivotCacheDefinition>(deep);
    }


    internal override bool IsFlagSet(Options version) {
        // True whenever the requested version has the Office2010 bit, including combined flags
        // that contain it.
        return (Options.Office2010 & version) > 0;
    }

    /// <summary>
    /// One namespace id per attribute, all zero for no namespace. Its length must stay equal to
    /// that of s_attrsName, since the two arrays are read in parallel.
    /// </summary>
    static byte[] s_attrsNsId = new byte[5];
    /// <summary>
    /// Position here is the Attributes index the properties use. For example, pivotCacheId is index
    /// 1 and supportAddCalcMems is index 4. Reordering this list breaks every accessor.
    /// </summary>
    static string[] s_attrsName = new string[] {
            "slicerData",
            "pivotCacheId",
            "supportSubqueryNonVisual",
            "supportSubqueryCalcMem",
            "supportAddCalcMems",
        };

    internal override byte[] ChildKinds { get { return s_attrsNsId; } }

    internal override string[] ChildNames { get { return s_attrsName; } }

    internal override int TypeId { get { return 12912; } }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "pivotCacheDefinition";
        }
    }

    internal override byte NamespaceId { get { return 53; } }

    /// <summary>
    /// Gets or sets the pivot cache id attribute.
    /// </summary>
    public UIntValue PivotCacheId {
        // Index 1 is pivotCacheId's place in s_attrsName, not the order of the properties in this
        // file.
        get { return (UIntValue)this.Attributes[1]; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>
    /// Gets or sets the slicer data attribute.
    /// </summary>
    public BoolValue SlicerData {
        get { return (BoolValue)this.Attributes[0]; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>
    /// Gets or sets the support add calc mems attribute.
    /// </summary>
    public BoolValue SupportAddCalcMems {
        get { return (BoolValue)this.Attributes[4]; }
        set { this.Attributes[4] = value; }
    }

    /// <summary>
    /// Gets or sets the support subquery calc mem attribute.
    /// </summary>
    public BoolValue SupportSubqueryCalcMem {
        get { return (BoolValue)this.Attributes[3]; }
        set { this.Attributes[3] = value; }
    }

    /// <summary>
    /// Gets or sets the support subquery non visual attribute.
    /// </summary>
    public BoolValue SupportSubqueryNonVisual {
        get { return (BoolValue)this.Attributes[2]; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PivotCacheDefinition"/> class.
    /// </summary>
    public PivotCacheDefinition() {
    }
}
