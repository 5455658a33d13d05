/// <summary>
/// The sheetPr element (SheetProperties of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SheetPropertiesNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "syncHorizontal", "syncVertical", "syncRef", "transitionEvaluation", "transitionEntry", "published", "codeName", "filterMode", "enableFormatConditionsCalculation" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0, 0 };

    public SheetPropertiesNode()
    {
    }

    public SheetPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public SheetPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SheetPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sheetPr"; }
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
                    case 0: case 1: case 3: case 4: case 5: case 7: case 8: return new BoolValue();
                    case 2: case 6: return new StringValue();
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
                case "outlinePr": return new OutlinePropertiesNode();
                case "pageSetUpPr": return new PageSetupNode();
                case "tabColor": return new TabColorNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SheetPropertiesNode>(deep);
    }

    /// <summary>Sets syncHorizontal.</summary>
    public void f(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets syncVertical.</summary>
    public void d(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets syncRef.</summary>
    public void a(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets transitionEvaluation.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets transitionEntry.</summary>
    public void g(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets published.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets codeName.</summary>
    public void b(StringValue value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets filterMode.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>Sets enableFormatConditionsCalculation.</summary>
    public void e(BoolValue value)
    {
        this.Attributes[8] = value;
    }

    /// <summary>The syncHorizontal attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The syncVertical attribute.</summary>
    public BoolValue t()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The syncRef attribute.</summary>
    public StringValue p()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The transitionEvaluation attribute.</summary>
    public BoolValue o()
    {
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The transitionEntry attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[4] as BoolValue;
    }

    /// <summary>The published attribute.</summary>
    public BoolValue c()
    {
        return this.Attributes[5] as BoolValue;
    }

    /// <summary>The codeName attribute.</summary>
    public StringValue q()
    {
        return this.Attributes[6] as StringValue;
    }

    /// <summary>The filterMode attribute.</summary>
    public BoolValue n()
    {
        return this.Attributes[7] as BoolValue;
    }

    /// <summary>The enableFormatConditionsCalculation attribute.</summary>
    public BoolValue r()
    {
        return this.Attributes[8] as BoolValue;
    }
}
