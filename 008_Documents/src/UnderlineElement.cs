/// <summary>
/// The u element (Underline of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class UnderlineElement : CompositeSchemaElement
{
    /// <summary>
    /// val in no namespace is the single attribute, so it sits at slot 0 of Attributes.
    /// </summary>
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public UnderlineElement()
    {
    }

    public UnderlineElement(params XmlNode[] children)
        : base(children)
    {
    }

    public UnderlineElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public UnderlineElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "u"; }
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
    /// Matches the incoming name and namespace against the parallel arrays. An unqualified val
    /// yields an EnumConverter over AccountingKind, and every other attribute is created by the
    /// base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<AccountingKind>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<UnderlineElement>(deep);
    }

    /// <summary>The val attribute.</summary>
    public EnumConverter<AccountingKind> a()
    {
        // Read-only twin of Val: both read slot 0 and return null if the slot is empty or holds
        // another converter type.
        return this.Attributes[0] as EnumConverter<AccountingKind>;
    }

    /// <summary>The val attribute.</summary>
    public EnumConverter<AccountingKind> Val
    {
        // Val reads and writes the same slot as a(), so a value set through one is seen by the
        // other. The setter stores whatever it is given, null included.
        get { return this.Attributes[0] as EnumConverter<AccountingKind>; }
        set { this.Attributes[0] = value; }
    }
}
