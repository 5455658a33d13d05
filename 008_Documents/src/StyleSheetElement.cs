/// <summary>
/// The styleSheet element (Stylesheet of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class StyleSheetElement : CompositeSchemaElement
{
    /// <summary>
    /// Both attribute tables are empty, so this element declares no attributes of its own. If
    /// entries are added, the two arrays must gain them at matching positions.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public StyleSheetElement()
    {
    }

    public StyleSheetElement(params XmlNode[] children)
        : base(children)
    {
    }

    public StyleSheetElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public StyleSheetElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "styleSheet"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    /// <summary>
    /// Ten child names of namespace 22 each map to a collection class, for example numFmts to
    /// NumberingFormatsElement and tableStyles to ITableStylesReader. This class has no ChildNames
    /// table, so in this class these names appear only in the switch.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "borders": return new BordersElement();
                case "cellStyleXfs": return new CellStyleFormatsElement();
                case "cellStyles": return new CellStylesCollectionElement();
                case "cellXfs": return new CellFormatsCollectionElement();
                case "colors": return new ColorsContainer();
                case "dxfs": return new DifferentialFormats();
                case "fills": return new FillsElement();
                case "fonts": return new FontsElement();
                case "numFmts": return new NumberingFormatsElement();
                case "tableStyles": return new ITableStylesReader();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Like the other elements, this passes its own type to CloneElement so the copy is requested
    /// as a StyleSheetElement.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<StyleSheetElement>(deep);
    }
}
