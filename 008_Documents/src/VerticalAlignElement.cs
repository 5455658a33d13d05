/// <summary>
/// The vertAlign element (VerticalTextAlignment of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class VerticalAlignElement : CompositeSchemaElement
{
    /// <summary>
    /// Only val, in namespace id 0; index 0 in both arrays is also its slot in Attributes.
    /// </summary>
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public VerticalAlignElement()
    {
    }

    public VerticalAlignElement(params XmlNode[] children)
        : base(children)
    {
    }

    public VerticalAlignElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    /// <summary>
    /// Builds from markup text through the base constructor; the two overloads above take ready
    /// child nodes.
    /// </summary>
    public VerticalAlignElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "vertAlign"; }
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
    /// Returns a new EnumConverter&lt;ScriptPosition&gt; only when both the name val and namespace
    /// id 0 match; every other pair goes to the base method.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<ScriptPosition>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Copies as a VerticalAlignElement through CloneElement, passing deep through.
        return this.CloneElement<VerticalAlignElement>(deep);
    }

    /// <summary>The val attribute.</summary>
    public EnumConverter<ScriptPosition> Val
    {
        // The getter's as-cast returns null for an empty slot or a value of another type; the
        // setter stores whatever it is given, null included.
        get { return this.Attributes[0] as EnumConverter<ScriptPosition>; }
        set { this.Attributes[0] = value; }
    }
}
