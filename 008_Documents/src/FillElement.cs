/// <summary>
/// The fill element (Fill of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FillElement : CompositeSchemaElement
{
    /// <summary>
    /// No attributes are declared and CreateAttribute is not overridden, so every attribute on a
    /// fill is left to the base handling.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public FillElement()
    {
    }

    public FillElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FillElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FillElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fill"; }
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
    /// Only gradientFill and patternFill in namespace 22 get typed children. The gradient becomes
    /// GradientFillElement2, not the GradientFillElement that FillOverlayElement builds for
    /// gradFill in namespace 10.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "gradientFill": return new GradientFillElement2();
                case "patternFill": return new PatternFillElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FillElement>(deep);
    }
}
