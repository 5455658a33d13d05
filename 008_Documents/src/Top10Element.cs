/// <summary>
/// The top10 element (Top10 of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class Top10Element : CompositeSchemaElement
{
    /// <summary>
    /// The attribute order fixes the slots: top 0, percent 1, val 2, filterVal 3.
    /// </summary>
    private static readonly string[] attributeNames = { "top", "percent", "val", "filterVal" };
    /// <summary>
    /// All four are unqualified; CreateAttribute indexes this array with the same i as
    /// attributeNames, so the lengths must match.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public Top10Element()
    {
    }

    public Top10Element(params XmlNode[] children)
        : base(children)
    {
    }

    public Top10Element(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Top10Element(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "top10"; }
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
                    // top and percent are flags, so both map to BoolValue; val and filterVal are
                    // numbers and both map to DoubleValue2.
                    case 0: case 1: return new BoolValue();
                    case 2: case 3: return new DoubleValue2();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Top10Element>(deep);
    }

    /// <summary>The top attribute.</summary>
    public BoolValue Top
    {
        // Exposed as a property rather than a method pair; get returns null when slot 0 does not
        // hold a BoolValue.
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The percent attribute.</summary>
    public BoolValue Percent
    {
        get { return this.Attributes[1] as BoolValue; }
        // The setter stores the value, including null, in slot 1 without any check.
        set { this.Attributes[1] = value; }
    }

    /// <summary>The val attribute.</summary>
    public DoubleValue2 Val
    {
        get { return this.Attributes[2] as DoubleValue2; }
        // val reads and writes slot 2; a getter returns null if the slot holds anything other than
        // a DoubleValue2.
        set { this.Attributes[2] = value; }
    }

    /// <summary>The filterVal attribute.</summary>
    public DoubleValue2 FilterValue
    {
        get { return this.Attributes[3] as DoubleValue2; }
        // FilterValue uses slot 3, the filterVal position.
        set { this.Attributes[3] = value; }
    }
}
