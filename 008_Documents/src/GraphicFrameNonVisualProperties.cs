/*
 * Represents nvGraphicFramePr, the container that pairs a cNvPr drawing properties element with
 * the frame-specific cNvGraphicFramePr element. Its children use the same namespace id 18 as the
 * element itself, so both the kinds table and FindChild use 18. While reading, FindChild gives a
 * new NonVisualDrawingProperties or GraphicFrameDrawingProperties for each child name. The two
 * typed properties then address those children by positions 0 and 1.
 */
using System.Collections.Generic;

internal class GraphicFrameNonVisualProperties : CompositeSchemaElement
{
    private static readonly byte[] childKinds = new byte[2]
    {
        (byte)18,
        (byte)18
    };

    private static readonly string[] childNames = new string[2]
    {
        "cNvPr",
        "cNvGraphicFramePr"
    };

    public GraphicFrameNonVisualProperties()
    {
    }

    public GraphicFrameNonVisualProperties(params XmlNode[] nodes)
        : base(nodes)
    {
    }

    public GraphicFrameNonVisualProperties(IEnumerable<XmlNode> nodes)
        : base(nodes)
    {
    }

    public GraphicFrameNonVisualProperties(string outerXml)
        : base(outerXml)
    {
    }

    public override XmlNode Clone(bool deep)
    {
        return this.TypedClone<GraphicFrameNonVisualProperties>(deep);
    }

    internal override XmlNode FindChild(byte namespaceId, string name)
    {
        // An element named cNvPr in namespace 10 is rejected here, since only id 18 is accepted.
        if (namespaceId != 18)
        {
            return null;
        }
        if ("cNvPr" == name)
        {
            return new NonVisualDrawingProperties();
        }
        if ("cNvGraphicFramePr" == name)
        {
            return new GraphicFrameDrawingProperties();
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
        get { return 10737; }
    }

    public override string XmlName
    {
        get { return "nvGraphicFramePr"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    public NonVisualDrawingProperties NonVisualDrawing
    {
        // Index 0 is the position of cNvPr in childNames, the name FindChild maps to
        // NonVisualDrawingProperties.
        get { return this.a<NonVisualDrawingProperties>(0); }
        set { this.a<NonVisualDrawingProperties>(0, value); }
    }

    public GraphicFrameDrawingProperties GraphicFrameDrawing
    {
        get { return this.a<GraphicFrameDrawingProperties>(1); }
        set { this.a<GraphicFrameDrawingProperties>(1, value); }
    }

    internal override Quadrant2 Namespace
    {
        get { return Quadrant2.b; }
    }
}
