/// <summary>
/// The oleObject element (OleObject of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class OleObjectElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "progId", "dvAspect", "link", "oleUpdate", "autoLoad", "shapeId", "id" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 19 };

    public OleObjectElement()
    {
    }

    public OleObjectElement(params XmlNode[] children)
        : base(children)
    {
    }

    public OleObjectElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public OleObjectElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "oleObject"; }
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
                    case 0: case 2: case 6: return new StringValue();
                    case 1: return new EnumConverter<DrawAspect>();
                    case 3: return new EnumConverter<OleUpdateMode>();
                    case 4: return new BoolValue();
                    case 5: return new UIntValue();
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
                case "objectPr": return new ObjectProperties();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<OleObjectElement>(deep);
    }

    /// <summary>Sets progId.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets dvAspect.</summary>
    public void a(EnumConverter<DrawAspect> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets link.</summary>
    public void b(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets oleUpdate.</summary>
    public void a(EnumConverter<OleUpdateMode> value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets autoLoad.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets shapeId.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets id.</summary>
    public void c(StringValue value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>The progId attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The dvAspect attribute.</summary>
    public EnumConverter<DrawAspect> c()
    {
        return this.Attributes[1] as EnumConverter<DrawAspect>;
    }

    /// <summary>The link attribute.</summary>
    public StringValue n()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The oleUpdate attribute.</summary>
    public EnumConverter<OleUpdateMode> o()
    {
        return this.Attributes[3] as EnumConverter<OleUpdateMode>;
    }

    /// <summary>The autoLoad attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[4] as BoolValue;
    }

    /// <summary>The shapeId attribute.</summary>
    public UIntValue j()
    {
        return this.Attributes[5] as UIntValue;
    }

    /// <summary>The id attribute.</summary>
    public StringValue p()
    {
        return this.Attributes[6] as StringValue;
    }
}
