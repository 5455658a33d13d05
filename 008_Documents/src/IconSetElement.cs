/// <summary>
/// The iconSet element (IconSet of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class IconSetElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "iconSet", "showValue", "percent", "reverse" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public IconSetElement()
    {
    }

    public IconSetElement(params XmlNode[] children)
        : base(children)
    {
    }

    public IconSetElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public IconSetElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "iconSet"; }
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
                    case 0: return new EnumConverter<IconSetType3>();
                    case 1: case 2: case 3: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IconSetElement>(deep);
    }

    /// <summary>Sets iconSet.</summary>
    public void a(EnumConverter<IconSetType3> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets showValue.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets percent.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets reverse.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The iconSet attribute.</summary>
    public EnumConverter<IconSetType3> c()
    {
        return this.Attributes[0] as EnumConverter<IconSetType3>;
    }

    /// <summary>The showValue attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The percent attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The reverse attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[3] as BoolValue;
    }
}
