/// <summary>
/// The fmtScheme element (FormatScheme, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FormatSchemeXml : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "name" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "fillStyleLst", "lnStyleLst", "effectStyleLst", "bgFillStyleLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public FormatSchemeXml()
    {
    }

    public FormatSchemeXml(params XmlNode[] children)
        : base(children)
    {
    }

    public FormatSchemeXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FormatSchemeXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fmtScheme"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "fillStyleLst": return new FillStyleListXml();
                case "lnStyleLst": return new LineStyleListXml();
                case "effectStyleLst": return new EffectStyleListElement();
                case "bgFillStyleLst": return new BackgroundFillStyleListXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FormatSchemeXml>(deep);
    }

    /// <summary>Sets name.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue j()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>Sets the bgFillStyleLst child.</summary>
    public void a(BackgroundFillStyleListXml value)
    {
        this.SetElement(3, value);
    }

    /// <summary>Sets the effectStyleLst child.</summary>
    public void a(EffectStyleListElement value)
    {
        this.SetElement(2, value);
    }

    /// <summary>Sets the fillStyleLst child.</summary>
    public void a(FillStyleListXml value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the lnStyleLst child.</summary>
    public void a(LineStyleListXml value)
    {
        this.SetElement(1, value);
    }
}
