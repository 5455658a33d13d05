/// <summary>
/// The scenarios element (Scenarios of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ScenariosElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "current", "show", "sqref" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public ScenariosElement()
    {
    }

    public ScenariosElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ScenariosElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ScenariosElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "scenarios"; }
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
                    case 0: case 1: return new UIntValue();
                    case 2: return new ElementList<StringValue>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScenariosElement>(deep);
    }

    /// <summary>Sets current.</summary>
    public void b(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets show.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets sqref.</summary>
    public void a(ElementList<StringValue> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The sqref attribute.</summary>
    public ElementList<StringValue> a()
    {
        return this.Attributes[2] as ElementList<StringValue>;
    }

    /// <summary>The current attribute.</summary>
    public UIntValue b()
    {
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The show attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[1] as UIntValue;
    }
}
