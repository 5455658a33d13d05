/// <summary>
/// The manualLayout element (ManualLayout, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ManualLayoutElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "layoutTarget", "xMode", "yMode", "wMode", "hMode", "x", "y", "w", "h", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public ManualLayoutElement()
    {
    }

    public ManualLayoutElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ManualLayoutElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ManualLayoutElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "manualLayout"; }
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
                case "layoutTarget": return new LayoutTargetElement();
                case "xMode": return new LayoutModeElement();
                case "yMode": return new LayoutModeNode();
                case "wMode": return new LayoutModeHolder();
                case "hMode": return new HeightModeElement();
                case "x": return new DoubleValueNode2();
                case "y": return new DoubleNode3();
                case "w": return new NumericValueHolder();
                case "h": return new DoubleNode4();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ManualLayoutElement>(deep);
    }
}
