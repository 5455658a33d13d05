/// <summary>
/// The root of a VML drawing part (xml, no namespace): the shape layout, the shape types and the
/// shapes of a sheet's legacy drawing. It declares the v, o and x prefixes that its children use.
/// </summary>
internal class VmlDrawingElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "shapelayout", "shapetype", "shape" };
    private static readonly byte[] childNamespaces = { 27, 26, 26 };

    public VmlDrawingElement()
    {
        this.e("v", NamespaceTable.GetUri(26));
        this.e("o", NamespaceTable.GetUri(27));
        this.e("x", NamespaceTable.GetUri(29));
    }

    public override string ElementName
    {
        get { return "xml"; }
    }

    internal override byte NamespaceId
    {
        get { return 0; }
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
        if (namespaceId == 27 && localName == "shapelayout")
        {
            return new ShapeLayoutDataElement();
        }
        if (namespaceId == 26 && localName == "shapetype")
        {
            return new ControlWriter();
        }
        if (namespaceId == 26 && localName == "shape")
        {
            return new ExtendedTarget();
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<VmlDrawingElement>(deep);
    }
}
