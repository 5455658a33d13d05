/// <summary>
/// The dataValidations element (DataValidations of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class DataValidationsElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "disablePrompts", "xWindow", "yWindow", "count" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public DataValidationsElement()
    {
    }

    public DataValidationsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DataValidationsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataValidationsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dataValidations"; }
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
                    case 0: return new BoolValue();
                    case 1: case 2: case 3: return new UIntValue();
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
                case "dataValidation": return new DataValidationElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DataValidationsElement>(deep);
    }

    /// <summary>Sets disablePrompts.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets xWindow.</summary>
    public void c(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets yWindow.</summary>
    public void b(UIntValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets count.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The disablePrompts attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The xWindow attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[1] as UIntValue;
    }

    /// <summary>The yWindow attribute.</summary>
    public UIntValue b()
    {
        return this.Attributes[2] as UIntValue;
    }
}
