/// <summary>
/// The scenario element (Scenario of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ScenarioNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "name", "locked", "hidden", "count", "user", "comment" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0 };

    public ScenarioNode()
    {
    }

    public ScenarioNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ScenarioNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ScenarioNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "scenario"; }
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
                    case 0: case 4: case 5: return new StringValue();
                    case 1: case 2: return new BoolValue();
                    case 3: return new UIntValue();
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
                case "inputCells": return new FontProperties();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScenarioNode>(deep);
    }

    /// <summary>Sets name.</summary>
    public void b(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets locked.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets hidden.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets count.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets user.</summary>
    public void a(StringValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets comment.</summary>
    public void c(StringValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue j()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The locked attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The hidden attribute.</summary>
    public BoolValue c()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The count attribute.</summary>
    public UIntValue a()
    {
        return this.Attributes[3] as UIntValue;
    }

    /// <summary>The user attribute.</summary>
    public StringValue n()
    {
        return this.Attributes[4] as StringValue;
    }

    /// <summary>The comment attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[5] as StringValue;
    }
}
