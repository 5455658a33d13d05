/// <summary>
/// Base of the elements that share the content of ShapeDefault (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class ShapeDefinitionElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "spPr", "bodyPr", "lstStyle", "style", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    protected ShapeDefinitionElement()
    {
    }

    protected ShapeDefinitionElement(params XmlNode[] children)
        : base(children)
    {
    }

    protected ShapeDefinitionElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected ShapeDefinitionElement(string outerXml)
        : base(outerXml)
    {
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "spPr": return new DrawingElement();
                case "bodyPr": return new BodyPropertiesElement();
                case "lstStyle": return new ListStyleElement();
                case "style": return new ShapeStyleElement();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>Sets the bodyPr child.</summary>
    public void SetBodyProperties(BodyPropertiesElement value)
    {
        this.SetElement(1, value);
    }

    /// <summary>Sets the lstStyle child.</summary>
    public void SetListStyle(ListStyleElement value)
    {
        this.SetElement(2, value);
    }

    /// <summary>Sets the spPr child.</summary>
    public void SetShapeProperties(DrawingElement value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the style child.</summary>
    public void SetShapeStyle(ShapeStyleElement value)
    {
        this.SetElement(3, value);
    }
}
