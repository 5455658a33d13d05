/// <summary>
/// Base of the elements that share the content of BackgroundColor (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class ColorChoiceBase : ColorBase2
{
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "schemeClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    protected ColorChoiceBase()
    {
    }

    protected ColorChoiceBase(params XmlNode[] children)
        : base(children)
    {
    }

    protected ColorChoiceBase(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected ColorChoiceBase(string outerXml)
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
                case "schemeClr": return new SchemeColorNode();
                case "prstClr": return new PresetColorSource();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
