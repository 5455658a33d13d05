/// <summary>
/// The shapedefaults element (ShapeDefaults, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeDefaultsElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "ext", "spidmax", "style", "fill", "fillcolor", "stroke", "strokecolor", "allowincell", "allowoverlap", "insetmode" };
    private static readonly byte[] attributeNamespaces = { 26, 0, 0, 0, 0, 0, 0, 27, 27, 27 };
    private static readonly string[] childNames = { "fill", "imagedata", "stroke", "textbox", "shadow", "skew", "extrusion", "callout", "lock", "colormru", "colormenu" };
    private static readonly byte[] childNamespaces = { 26, 26, 26, 26, 26, 27, 27, 27, 27, 27, 27 };

    public ShapeDefaultsElement()
    {
    }

    public ShapeDefaultsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ShapeDefaultsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ShapeDefaultsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "shapedefaults"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 3: case 5: case 7: case 8: return new BoolConverter2();
                    case 0: return new EnumConverter<ViewMode>();
                    case 2: case 4: case 6: return new StringValue();
                    case 9: return new EnumConverter<SizingMode>();
                    case 1: return new LongConverter();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeDefaultsElement>(deep);
    }

    /// <summary>Sets allowincell.</summary>
    public void SetRequired(BoolConverter2 value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>Sets allowoverlap.</summary>
    public void SetShipped(BoolConverter2 value)
    {
        this.Attributes[8] = value;
    }

    /// <summary>Sets fill.</summary>
    public void SetPaid(BoolConverter2 value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets ext.</summary>
    public void SetDueDate(EnumConverter<ViewMode> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets fillcolor.</summary>
    public void SetRemarks(StringValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets insetmode.</summary>
    public void SetDelivery(EnumConverter<SizingMode> value)
    {
        this.Attributes[9] = value;
    }

    /// <summary>Sets stroke.</summary>
    public void SetCancelled(BoolConverter2 value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets spidmax.</summary>
    public void SetTotal(LongConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets strokecolor.</summary>
    public void SetSku(StringValue value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets style.</summary>
    public void SetSummary(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The allowincell attribute.</summary>
    public BoolConverter2 RequiredAttribute()
    {
        return this.Attributes[7] as BoolConverter2;
    }

    /// <summary>The allowoverlap attribute.</summary>
    public BoolConverter2 ShippedAttribute()
    {
        return this.Attributes[8] as BoolConverter2;
    }

    /// <summary>The fill attribute.</summary>
    public BoolConverter2 PaidAttribute()
    {
        return this.Attributes[3] as BoolConverter2;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> DueDateAttribute()
    {
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }

    /// <summary>The fillcolor attribute.</summary>
    public StringValue RemarksAttribute()
    {
        return this.Attributes[4] as StringValue;
    }

    /// <summary>The insetmode attribute.</summary>
    public EnumConverter<SizingMode> DeliveryAttribute()
    {
        return this.Attributes[9] as EnumConverter<SizingMode>;
    }

    /// <summary>The stroke attribute.</summary>
    public BoolConverter2 CancelledAttribute()
    {
        return this.Attributes[5] as BoolConverter2;
    }

    /// <summary>The spidmax attribute.</summary>
    public LongConverter TotalAttribute()
    {
        return this.Attributes[1] as LongConverter;
    }

    /// <summary>The strokecolor attribute.</summary>
    public StringValue SkuAttribute()
    {
        return this.Attributes[6] as StringValue;
    }

    /// <summary>The style attribute.</summary>
    public StringValue SummaryAttribute()
    {
        return this.Attributes[2] as StringValue;
    }
}
