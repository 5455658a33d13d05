/// <summary>
/// The sheetProtection element (ChartSheetProtection of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ChartsheetProtectionNode : CompositeSchemaElement
{
    /// <summary>
    /// Seven attributes, all in namespace id 0. Their indexes 0 to 6 are shared by the switch in
    /// CreateAttribute and by the properties below, so inserting a name shifts every later
    /// accessor.
    /// </summary>
    private static readonly string[] attributeNames = { "password", "algorithmName", "hashValue", "saltValue", "spinCount", "content", "objects" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0 };

    public ChartsheetProtectionNode()
    {
    }

    public ChartsheetProtectionNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ChartsheetProtectionNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChartsheetProtectionNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sheetProtection"; }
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
    /// Groups indexes by value type: 0 and 1 are strings, 2 and 3 Base64Value, 4 UIntValue, and 5
    /// and 6 BoolValue. For example, "spinCount" with namespace id 0 stops the scan at i = 4 and
    /// returns a new UIntValue, the same type the SpinCount property casts slot 4 to. A name under
    /// another namespace id never matches and goes to the base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new StringValue();
                    case 2: case 3: return new Base64Value();
                    case 4: return new UIntValue();
                    case 5: case 6: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ChartsheetProtectionNode>(deep);
    }

    /// <summary>The password attribute.</summary>
    public StringValue Password
    {
        // Password is a plain StringValue, unlike the Base64Value hash and salt in slots 2 and 3.
        get { return this.Attributes[0] as StringValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The algorithmName attribute.</summary>
    public StringValue AlgorithmName
    {
        get { return this.Attributes[1] as StringValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The hashValue attribute.</summary>
    public Base64Value HashValue
    {
        // hashValue and saltValue are held as Base64Value, and the as cast returns null for any
        // other type.
        get { return this.Attributes[2] as Base64Value; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>The saltValue attribute.</summary>
    public Base64Value SaltValue
    {
        get { return this.Attributes[3] as Base64Value; }
        set { this.Attributes[3] = value; }
    }

    /// <summary>The spinCount attribute.</summary>
    public UIntValue SpinCount
    {
        // SpinCount reads slot 4 as UIntValue, matching case 4 in CreateAttribute.
        get { return this.Attributes[4] as UIntValue; }
        set { this.Attributes[4] = value; }
    }

    /// <summary>The content attribute.</summary>
    public BoolValue Content
    {
        // content and objects share the BoolValue type of cases 5 and 6.
        get { return this.Attributes[5] as BoolValue; }
        set { this.Attributes[5] = value; }
    }

    /// <summary>The objects attribute.</summary>
    public BoolValue Objects
    {
        get { return this.Attributes[6] as BoolValue; }
        set { this.Attributes[6] = value; }
    }
}
