/// <summary>
/// The rPr element (RunProperties of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class RunPropertiesNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public RunPropertiesNode()
    {
    }

    public RunPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public RunPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RunPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "rPr"; }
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "b": return new BoldElement();
                case "charset": return new CharsetNode();
                case "color": return new ColorElement();
                case "condense": return new BooleanValueSink();
                case "extend": return new BooleanAttributeWriter();
                case "family": return new FontFamilyNode();
                case "i": return new BoolAttributeTarget();
                case "outline": return new BoolPropertyTarget();
                case "rFont": return new ValueNode();
                case "scheme": return new FontSchemeElement();
                case "shadow": return new ShadowElement();
                case "strike": return new BoolValueSetter();
                case "sz": return new FontSizeElement();
                case "u": return new UnderlineElement();
                case "vertAlign": return new VerticalAlignElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RunPropertiesNode>(deep);
    }
}
