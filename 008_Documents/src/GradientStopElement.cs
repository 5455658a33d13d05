/// <summary>
/// The stop element (GradientStop of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class GradientStopElement : CompositeSchemaElement
{
    /// <summary>
    /// position at index 0 is the case in CreateAttribute and the Attributes slot that the setter
    /// and both getters use.
    /// </summary>
    private static readonly string[] attributeNames = { "position" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public GradientStopElement()
    {
    }

    public GradientStopElement(params XmlNode[] children)
        : base(children)
    {
    }

    public GradientStopElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GradientStopElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "stop"; }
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
                    // position with namespace id 0 yields a DoubleValue2, the same converter the
                    // gradientFill attributes degree to bottom use.
                    case 0: return new DoubleValue2();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // A color child in namespace 22 becomes a ColorElement; other children go to the base
        // class.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "color": return new ColorElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a GradientStopElement.
        return this.CloneElement<GradientStopElement>(deep);
    }

    /// <summary>Sets position.</summary>
    public void a(DoubleValue2 value)
    {
        // Writes slot 0, which both getters below read.
        this.Attributes[0] = value;
    }

    /// <summary>The position attribute.</summary>
    public DoubleValue2 Position()
    {
        // Position and a both read slot 0 and return the same object, or null if position is unset
        // or is not a DoubleValue2.
        return this.Attributes[0] as DoubleValue2;
    }

    /// <summary>The position attribute.</summary>
    public DoubleValue2 a()
    {
        return this.Attributes[0] as DoubleValue2;
    }
}
