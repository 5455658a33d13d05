/*
 * Represents the cNvGraphicFramePr element, a composite whose two known children,
 * graphicFrameLocks and extLst, live in namespace 10 and are listed by position in the static name
 * table. FindChild builds an empty typed instance when one of those names is read.
 * GraphicFrameLocks and ExtensionList use positions 0 and 1 of the same table.
 */
using System.Collections.Generic;

internal class GraphicFrameDrawingProperties : CompositeSchemaElement
{
    private static readonly byte[] childKinds = new byte[2]
    {
        (byte)10,
        (byte)10
    };

    private static readonly string[] childNames = new string[2]
    {
        "graphicFrameLocks",
        "extLst"
    };

    public GraphicFrameDrawingProperties()
    {
    }

    public GraphicFrameDrawingProperties(params XmlNode[] nodes)
        : base(nodes)
    {
    }

    public GraphicFrameDrawingProperties(IEnumerable<XmlNode> nodes)
        : base(nodes)
    {
    }

    public GraphicFrameDrawingProperties(string outerXml)
        : base(outerXml)
    {
    }

    public override XmlNode Clone(bool deep)
    {
        // Returns a copy typed as GraphicFrameDrawingProperties rather than the base node type;
        // deep is passed on unchanged.
        return this.TypedClone<GraphicFrameDrawingProperties>(deep);
    }

    internal override XmlNode FindChild(byte namespaceId, string name)
    {
        // Only namespace 10 is searched, matching the kinds table; a known name under any other id
        // still yields null.
        if (namespaceId != 10)
        {
            return null;
        }
        if ("graphicFrameLocks" == name)
        {
            return new GraphicFrameLocksElement();
        }
        if ("extLst" == name)
        {
            return new AudioSourceType();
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
        get { return 10752; }
    }

    public AudioSourceType ExtensionList
    {
        // Index 1 is the position of extLst in childNames and matches the AudioSourceType that
        // FindChild builds for that name.
        get { return this.a<AudioSourceType>(1); }
        set { this.a<AudioSourceType>(1, value); }
    }

    public GraphicFrameLocksElement GraphicFrameLocks
    {
        get { return this.a<GraphicFrameLocksElement>(0); }
        set { this.a<GraphicFrameLocksElement>(0, value); }
    }

    public override string XmlName
    {
        get { return "cNvGraphicFramePr"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    internal override Quadrant2 Namespace
    {
        get { return Quadrant2.b; }
    }
}
