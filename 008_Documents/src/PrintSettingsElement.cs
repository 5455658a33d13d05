/// <summary>
/// The printSettings element (PrintSettings, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class PrintSettingsElement : CompositeSchemaElement
{
    /// <summary>
    /// Four children, all in namespace id 11, the element's own id. Each name added here also needs
    /// a case in CreateNamespacedChild; otherwise it is built by the base method.
    /// </summary>
    private static readonly string[] childNames = { "headerFooter", "pageMargins", "pageSetup", "legacyDrawingHF" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11 };

    public PrintSettingsElement()
    {
    }

    public PrintSettingsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PrintSettingsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PrintSettingsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "printSettings"; }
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
        // Only namespace id 11 is matched. A known name under another id, such as ("pageSetup",
        // 22), and any unknown name under 11 both go to base.CreateNamespacedChild. Each case
        // returns a new instance through its parameterless constructor.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "headerFooter": return new ChartElementWriter2();
                case "pageMargins": return new PageMarginsElement();
                case "pageSetup": return new PageSetupElement2();
                case "legacyDrawingHF": return new TextElement2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PrintSettingsElement>(deep);
    }
}
