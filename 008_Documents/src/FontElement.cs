/// <summary>
/// The font element (Font of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FontElement : CompositeSchemaElement
{
    /// <summary>
    /// Both tables are empty, so this element lists no attributes of its own.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public FontElement()
    {
    }

    public FontElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FontElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FontElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "font"; }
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
    /// Fifteen names each map to one element type, and all must arrive in namespace 22. These names
    /// under another namespace, or any other name, go to the base factory.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "b": return new BoldElement();
                case "charset": return new FontCharSetElement();
                case "color": return new ColorElement();
                case "condense": return new BooleanValueSink();
                case "extend": return new BooleanAttributeWriter();
                case "family": return new FontFamilyElement();
                case "i": return new BoolAttributeTarget();
                case "name": return new FontNameElement();
                case "outline": return new BoolPropertyTarget();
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

    /// <summary>
    /// Cloning passes FontElement to CloneElement, so the copy keeps this concrete type.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FontElement>(deep);
    }
}
