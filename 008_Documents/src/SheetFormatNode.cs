/// <summary>
/// The sheetFormatPr element (SheetFormatProperties of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SheetFormatNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "baseColWidth", "defaultColWidth", "defaultRowHeight", "customHeight", "zeroHeight", "thickTop", "thickBottom", "outlineLevelRow", "outlineLevelCol", "dyDescent" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0, 0, 55 };

    public SheetFormatNode()
    {
    }

    public SheetFormatNode(params XmlNode[] children)
        : base(children)
    {
    }

    public SheetFormatNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SheetFormatNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sheetFormatPr"; }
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
                    case 0: return new UIntValue();
                    case 1: case 2: case 9: return new DoubleValue2();
                    case 3: case 4: case 5: case 6: return new BoolValue();
                    case 7: case 8: return new ByteValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SheetFormatNode>(deep);
    }

    /// <summary>Sets baseColWidth.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets defaultColWidth.</summary>
    public void b(DoubleValue2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets defaultRowHeight.</summary>
    public void a(DoubleValue2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets customHeight.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets zeroHeight.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets thickTop.</summary>
    public void d(BoolValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets thickBottom.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets outlineLevelRow.</summary>
    public void b(ByteValue value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>Sets outlineLevelCol.</summary>
    public void a(ByteValue value)
    {
        this.Attributes[8] = value;
    }

    /// <summary>Sets dyDescent.</summary>
    public void c(DoubleValue2 value)
    {
        this.Attributes[9] = value;
    }

    /// <summary>The baseColWidth attribute.</summary>
    public UIntValue j()
    {
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The defaultColWidth attribute.</summary>
    public DoubleValue2 c()
    {
        return this.Attributes[1] as DoubleValue2;
    }

    /// <summary>The defaultRowHeight attribute.</summary>
    public DoubleValue2 a()
    {
        return this.Attributes[2] as DoubleValue2;
    }

    /// <summary>The customHeight attribute.</summary>
    public BoolValue r()
    {
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The zeroHeight attribute.</summary>
    public BoolValue p()
    {
        return this.Attributes[4] as BoolValue;
    }

    /// <summary>The thickTop attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[5] as BoolValue;
    }

    /// <summary>The thickBottom attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[6] as BoolValue;
    }

    /// <summary>The dyDescent attribute.</summary>
    public DoubleValue2 o()
    {
        return this.Attributes[9] as DoubleValue2;
    }
}
