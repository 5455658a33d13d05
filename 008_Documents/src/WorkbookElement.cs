/// <summary>
/// The workbook element (Workbook of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class WorkbookElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "conformance" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public WorkbookElement()
    {
    }

    public WorkbookElement(params XmlNode[] children)
        : base(children)
    {
    }

    public WorkbookElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public WorkbookElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "workbook"; }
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

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "bookViews": return new BookViewsElement();
                case "calcPr": return new CalculationPropertiesElement();
                case "customWorkbookViews": return new CustomWorkbookViewsElement();
                case "definedNames": return new DefinedNamesElement();
                case "fileRecoveryPr": return new FileRecoveryPropertiesElement();
                case "fileSharing": return new FileSharingElement();
                case "fileVersion": return new FileVersionElement();
                case "functionGroups": return new FunctionGroupsElement();
                case "oleSize": return new OleSizeElement();
                case "sheets": return new ParentElement3();
                case "workbookPr": return new WorkbookPropertiesElement();
                case "workbookProtection": return new WorkbookProtectionElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<WorkbookElement>(deep);
    }
}
