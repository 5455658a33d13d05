/// <summary>
/// The sheetPr element (ChartSheetProperties of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ChartsheetPropertiesNode : CompositeSchemaElement
{
    /// <summary>
    /// published is index 0 and codeName is index 1, the same indexes used by the switch in
    /// CreateAttribute and by the Published and CodeName properties.
    /// </summary>
    private static readonly string[] attributeNames = { "published", "codeName" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public ChartsheetPropertiesNode()
    {
    }

    public ChartsheetPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ChartsheetPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChartsheetPropertiesNode(string outerXml)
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

    /// <summary>
    /// A name matches only together with namespace id 0: "published" gives a new BoolValue and
    /// "codeName" a new StringValue. Anything else is left to the base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new BoolValue();
                    case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Child creation is separate from attribute creation. Only "tabColor" in namespace 22 is built
    /// here, as a TabColorNode; other children go to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "tabColor": return new TabColorNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // deep passes straight to CloneElement, typed to this class.
        return this.CloneElement<ChartsheetPropertiesNode>(deep);
    }

    /// <summary>The published attribute.</summary>
    public BoolValue Published
    {
        // Yields null when slot 0 is empty or holds something other than a BoolValue.
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The codeName attribute.</summary>
    public StringValue CodeName
    {
        // Read with as, so a value in slot 1 that is not a StringValue reads as null.
        get { return this.Attributes[1] as StringValue; }
        set { this.Attributes[1] = value; }
    }
}
