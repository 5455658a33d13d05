/// <summary>
/// The chart element (Chart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ChartContainer : CompositeSchemaElement
{
    /// <summary>
    /// Lists the allowed children, each paired by position with the namespace id in
    /// childNamespaces; all thirteen use 11 here. ChartSpaceElement creates this class for its
    /// "chart" child.
    /// </summary>
    private static readonly string[] childNames = { "title", "autoTitleDeleted", "pivotFmts", "view3D", "floor", "sideWall", "backWall", "plotArea", "legend", "plotVisOnly", "dispBlanksAs", "showDLblsOverMax", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public ChartContainer()
    {
    }

    public ChartContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public ChartContainer(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChartContainer(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "chart"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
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
    /// Maps each known local name in namespace 11 to a fresh element of its class. "extLst" is
    /// listed in childNames but has no case here, so it goes to base.CreateNamespacedChild, as does
    /// any name from another namespace.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "title": return new TitleElement();
                case "autoTitleDeleted": return new AutoTitleDeletedElement();
                case "pivotFmts": return new PivotFormatsElement();
                case "view3D": return new View3DElement();
                case "floor": return new FloorElement();
                case "sideWall": return new SideWallElement();
                case "backWall": return new BackWallElement();
                case "plotArea": return new PlotAreaElement();
                case "legend": return new LegendElement();
                // plotVisOnly and showDLblsOverMax are created as different classes, BoolElement
                // and BooleanValueNodeC.
                case "plotVisOnly": return new BoolElement();
                case "dispBlanksAs": return new DisplayBlanksAsElement();
                case "showDLblsOverMax": return new BooleanValueNodeC();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// deep is passed unchanged to CloneElement, with this class as the type argument.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ChartContainer>(deep);
    }
}
