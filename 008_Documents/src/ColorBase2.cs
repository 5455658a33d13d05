/// <summary>
/// Base of the elements that share the content of Accent1Color (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class ColorBase2 : CompositeSchemaElement
{
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    protected ColorBase2()
    {
    }

    protected ColorBase2(params XmlNode[] children)
        : base(children)
    {
    }

    protected ColorBase2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected ColorBase2(string outerXml)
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
                case "scrgbClr": return new PercentageColorXml();
                case "srgbClr": return new HexColorXml();
                case "hslClr": return new HslColorElement();
                case "sysClr": return new SystemColorElement();
                case "prstClr": return new PresetColorSource();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
