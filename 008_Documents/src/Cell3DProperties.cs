/*
 * Models the cell3D element of schema 10 as a composite node with three ordered child slots
 * (bevel, lightRig, extLst) and one attribute slot, prstMaterial, in namespace 0. CreateChild
 * builds the child nodes and CreateColorChild builds the attribute's converter. The typed
 * accessors then read and write those slots at the positions listed in the childNames and
 * materialNames tables.
 */
using System.Collections.Generic;

internal class Cell3DProperties : CompositeSchemaElement
{

    // constructors
    public Cell3DProperties() : base() { }

    public Cell3DProperties(params XmlNode[] childElements) : base(childElements) { }

    public Cell3DProperties(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    public Cell3DProperties(string outerXml) : base(outerXml) { }


    /// <summary>
    /// Only prstMaterial under namespace id 0 gets an enum-typed converter. Any other name or
    /// namespace goes to the base class, so a new attribute must be added both here and to
    /// materialNames.
    /// </summary>
    internal override ChildElement CreateColorChild(byte namespaceId, string localName)
    {
        if (namespaceId == 0 && "prstMaterial" == localName)
        {
            return new EnumConverter<ShapeMaterial>();
        }
        return base.CreateColorChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep) { return this.TypedClone<Cell3DProperties>(deep); }

    /// <summary>
    /// Unknown children, including any outside namespace 10, yield null instead of deferring to the
    /// base class.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
        if (10 == namespaceId)
        {
            if ("bevel" == localName) { return new BevelShape(); }
            if ("lightRig" == localName) { return new LightRigNode(); }
            if ("extLst" == localName) { return new AudioSourceType(); }
        }
        return null;
    }

    /// <summary>
    /// Index 0 is the position of "bevel" in childNames. The indices used by Bevel, LightRig and
    /// ExtensionList (0, 1, 2) must stay in step with that table.
    /// </summary>
    public BevelShape Bevel() { return this.a<BevelShape>(0); }
    public void Bevel(BevelShape value) { this.a<BevelShape>(0, value); }


    internal override byte[] ChildTypeCodes() { return childKinds; }
    private static readonly byte[] childKinds = new byte[] {
        10,
        10,
        10
    };


    internal override string[] ChildNameList() { return childNames; }
    private static readonly string[] childNames = new string[] {
        "bevel",
        "lightRig",
        "extLst"
    };

    public AudioSourceType ExtensionList() { return this.a<AudioSourceType>(2); }
    public void ExtensionList(AudioSourceType value) { this.a<AudioSourceType>(2, value); }

    /// <summary>
    /// True when either of the two low bits of options is set. For example, options 2 gives 3 &amp;
    /// 2 = 2, so true, while options 4 gives 0, so false.
    /// </summary>
    internal override bool IsAvailable(Options options) { return (3 & (int)options) > 0; }
    internal override int Id() { return 10258; }
    public LightRigNode LightRig() { return this.a<LightRigNode>(1); }
    public void LightRig(LightRigNode value) { this.a<LightRigNode>(1, value); }

    public override string XmlTagName() { return "cell3D"; }
    internal override byte SchemaId() { return 10; }


    internal override Quadrant2 Category() { return Quadrant2.Default; }

    /// <summary>
    /// Reads attribute slot 0, the position of prstMaterial in materialNames. The cast throws at
    /// run time if that slot holds a different type.
    /// </summary>
    public EnumConverter<ShapeMaterial> PresetMaterial() {
        return (EnumConverter<ShapeMaterial>)this.AttributeSlots()[0];
    }
    public void PresetMaterial(EnumConverter<ShapeMaterial> value) { this.AttributeSlots()[0] = value; }
    internal override byte[] ColorKinds() { return materialKinds; }
    /// <summary>
    /// One zero entry, matching the namespace id 0 that CreateColorChild tests for prstMaterial.
    /// </summary>
    private static byte[] materialKinds = new byte[1];
    internal override string[] ColorNames() { return materialNames; }
    private static string[] materialNames = new string[] {
        "prstMaterial",
    };
}
