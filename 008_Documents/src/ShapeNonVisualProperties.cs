/*
 * Represents nvSpPr, which holds cNvPr and cNvSpPr children in namespace id 18. FindChild creates
 * a new NonVisualDrawingProperties or ShapeDrawingPropertiesElement for those names and null for
 * anything else. NonVisualDrawing and ShapeDrawing use the positions of those names in childNames.
 */
using System.Collections.Generic;

internal class ShapeNonVisualProperties : CompositeSchemaElement
{
    /// <summary>
    /// Kinds run parallel to childNames; changing an id here without changing the test in FindChild
    /// would leave the two out of step.
    /// </summary>
    private static readonly byte[] childKinds = new byte[2]
    {
        (byte)18,
        (byte)18
    };

    private static readonly string[] childNames = new string[2]
    {
        "cNvPr",
        "cNvSpPr"
    };

    public ShapeNonVisualProperties()
    {
    }

    public ShapeNonVisualProperties(params XmlNode[] nodes)
        : base(nodes)
    {
    }

    public ShapeNonVisualProperties(IEnumerable<XmlNode> nodes)
        : base(nodes)
    {
    }

    public ShapeNonVisualProperties(string outerXml)
        : base(outerXml)
    {
    }

    public override XmlNode Clone(bool deep)
    {
        // Returns a ShapeNonVisualProperties-typed copy, passing deep through unchanged.
        return this.TypedClone<ShapeNonVisualProperties>(deep);
    }

    internal override XmlNode FindChild(byte namespaceId, string name)
    {
        if (namespaceId != 18)
        {
            return null;
        }
        if ("cNvPr" == name)
        {
            return new NonVisualDrawingProperties();
        }
        if ("cNvSpPr" == name)
        {
            return new ShapeDrawingPropertiesElement();
        }
        return null;
    }

    internal override bool SupportsScope(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override byte[] ChildKinds
    {
        get { return childKinds; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override int TypeId
    {
        get { return 10730; }
    }

    public override string XmlName
    {
        get { return "nvSpPr"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    public NonVisualDrawingProperties NonVisualDrawing
    {
        get { return this.a<NonVisualDrawingProperties>(0); }
        set { this.a<NonVisualDrawingProperties>(0, value); }
    }

    public ShapeDrawingPropertiesElement ShapeDrawing
    {
        // Index 1 is the position of cNvSpPr in childNames and the name FindChild maps to
        // ShapeDrawingPropertiesElement.
        get { return this.a<ShapeDrawingPropertiesElement>(1); }
        set { this.a<ShapeDrawingPropertiesElement>(1, value); }
    }

    internal override Quadrant2 Namespace
    {
        get { return Quadrant2.b; }
    }
}
