/// <summary>
/// Base of the elements that share the content of BackWall (namespace 11);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class SurfaceBase : CompositeSchemaElement
{
    private static readonly string[] childNames = { "thickness", "spPr", "pictureOptions", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11 };

    protected SurfaceBase()
    {
    }

    protected SurfaceBase(params XmlNode[] children)
        : base(children)
    {
    }

    protected SurfaceBase(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected SurfaceBase(string outerXml)
        : base(outerXml)
    {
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "thickness": return new ThicknessElement();
                case "spPr": return new ShapeElement();
                case "pictureOptions": return new PictureOptionsElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
