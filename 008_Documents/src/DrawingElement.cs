/// <summary>
/// The spPr element (ShapeProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class DrawingElement : CompositeSchemaElement
{
    /// <summary>
    /// The single attribute, bwMode, sits at index 0 with namespace id 0. The accessors use slot 0
    /// for it, so the order here fixes the slot.
    /// </summary>
    private static readonly string[] attributeNames = { "bwMode" };
    private static readonly byte[] attributeNamespaces = { 0 };
    /// <summary>
    /// Fifteen child names, each paired by index with namespace id 10 in childNamespaces, matching
    /// the element's NamespaceId.
    /// </summary>
    private static readonly string[] childNames = { "xfrm", "custGeom", "prstGeom", "noFill", "solidFill", "gradFill", "blipFill", "pattFill", "grpFill", "ln", "effectLst", "effectDag", "scene3d", "sp3d", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    public DrawingElement()
    {
    }

    /// <summary>
    /// Like the other constructors, these pass their children or outer XML to the base unchanged.
    /// </summary>
    public DrawingElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DrawingElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DrawingElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "spPr"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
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
    /// Scans the attribute table by index. ("bwMode", 0) returns a new
    /// EnumConverter&lt;PatternColorMode&gt;, while bwMode under another namespace id, or any other
    /// name, goes to the base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<PatternColorMode>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only namespace 10 is switched on. Fourteen of the fifteen listed names get their own element
    /// type; "custGeom" has no case and goes to the base, like any name from another namespace.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "xfrm": return new Transform2DElement();
                case "prstGeom": return new PresetGeometryElement();
                case "solidFill": return new SolidFillElement();
                case "gradFill": return new GradientFillElement();
                case "blipFill": return new BlipFillElement();
                case "pattFill": return new PatternFillElement2();
                case "ln": return new LineElement();
                case "effectLst": return new EffectListElement();
                case "effectDag": return new EffectDagElement();
                case "scene3d": return new Scene3DNode();
                case "sp3d": return new Shape3DNode();
                // noFill and grpFill come after the other fills, but in a switch on string
                // constants the case order does not change which case is chosen.
                case "noFill": return new NoFillElement();
                case "grpFill": return new FillStyleElement();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DrawingElement>(deep);
    }

    /// <summary>Sets bwMode.</summary>
    public void a(EnumConverter<PatternColorMode> value)
    {
        // Overwrites whatever converter slot 0 held before.
        this.Attributes[0] = value;
    }

    /// <summary>The bwMode attribute.</summary>
    public EnumConverter<PatternColorMode> a()
    {
        // The as cast gives null when bwMode has not been set or holds another type.
        return this.Attributes[0] as EnumConverter<PatternColorMode>;
    }
}
