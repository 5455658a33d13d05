/// <summary>
/// The solidFill element (SolidFill, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SolidFillElement : CompositeSchemaElement
{
    /// <summary>
    /// These are the six colour child names this element accepts. Each is paired by index with an
    /// entry of childNamespaces, and all six use id 10.
    /// </summary>
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "schemeClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    public SolidFillElement()
    {
    }

    public SolidFillElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SolidFillElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SolidFillElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "solidFill"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    /// <summary>
    /// Returns the namespace ids, so the entries line up with ChildNames by position.
    /// </summary>
    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    /// <summary>
    /// Only namespace id 10 is examined here. A known name such as "srgbClr" yields a HexColorXml.
    /// An unknown name under id 10, or any name under another id, is handed to the base class
    /// unchanged.
    /// </summary>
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

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SolidFillElement>(deep);
    }
}
