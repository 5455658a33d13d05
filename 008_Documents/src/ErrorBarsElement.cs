/// <summary>
/// The errBars element (ErrorBars, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ErrorBarsElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "errDir", "errBarType", "errValType", "noEndCap", "plus", "minus", "val", "spPr", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public ErrorBarsElement()
    {
    }

    public ErrorBarsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ErrorBarsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ErrorBarsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "errBars"; }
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
                case "errDir": return new ErrorDirectionElement();
                case "errBarType": return new ErrorBarTypeElement();
                case "errValType": return new ErrorTypeElement();
                case "noEndCap": return new BoolAttribute();
                case "plus": return new NumberDataSourceElement();
                case "minus": return new MinusElement();
                case "val": return new ErrorValueElement();
                case "spPr": return new ShapePropertiesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ErrorBarsElement>(deep);
    }
}
