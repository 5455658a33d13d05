/*
 * Represents nvPicPr, which groups a picture's cNvPr element with its cNvPicPr element. Both
 * children use namespace id 18, the same id the element reports for itself. When a child name is
 * read, FindChild returns a new NonVisualDrawingProperties or PictureDrawingPropertiesElement.
 * NonVisualDrawing and PictureDrawing address those children at positions 0 and 1 of the child
 * tables.
 */
using System.Collections.Generic;

internal class PictureNonVisualProperties : CompositeSchemaElement
{
    private static readonly byte[] childKinds = new byte[2]
    {
        (byte)18,
        (byte)18
    };

    private static readonly string[] childNames = new string[2]
    {
        "cNvPr",
        "cNvPicPr"
    };

    public PictureNonVisualProperties()
    {
    }

    public PictureNonVisualProperties(params XmlNode[] nodes)
        : base(nodes)
    {
    }

    public PictureNonVisualProperties(IEnumerable<XmlNode> nodes)
        : base(nodes)
    {
    }

    public PictureNonVisualProperties(string outerXml)
        : base(outerXml)
    {
    }

    public override XmlNode Clone(bool deep)
    {
        return this.TypedClone<PictureNonVisualProperties>(deep);
    }

    internal override XmlNode FindChild(byte namespaceId, string name)
    {
        // Other namespace ids are refused before any name test, so the result is null for them
        // even when the local name matches.
        if (namespaceId != 18)
        {
            return null;
        }
        if ("cNvPr" == name)
        {
            return new NonVisualDrawingProperties();
        }
        if ("cNvPicPr" == name)
        {
            return new PictureDrawingPropertiesElement();
        }
        return null;
    }

    internal override bool SupportsScope(Options options)
    {
        // Nonzero when options has bit 0 or bit 1 set: for example 3 & 5 is 1, so 5 passes, while
        // 3 & 8 is 0.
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
        get { return 10735; }
    }

    public override string XmlName
    {
        get { return "nvPicPr"; }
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

    public PictureDrawingPropertiesElement PictureDrawing
    {
        get { return this.a<PictureDrawingPropertiesElement>(1); }
        set { this.a<PictureDrawingPropertiesElement>(1, value); }
    }

    internal override Quadrant2 Namespace
    {
        get { return Quadrant2.b; }
    }
}
