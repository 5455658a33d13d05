/// <summary>
/// The charset element (RunPropertyCharSet of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CharsetNode : CompositeSchemaElement
{
    /// <summary>
    /// The one attribute "val" is at index 0, and CreateAttribute case 0 and both accessors address
    /// that same slot.
    /// </summary>
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public CharsetNode()
    {
    }

    public CharsetNode(params XmlNode[] children)
        : base(children)
    {
    }

    public CharsetNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CharsetNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "charset"; }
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
    /// Here "val" is parsed by an IntConverter rather than a StringValue. The name "val" with
    /// namespace id 0 matches index 0 and returns a new IntConverter; any other name and id pair
    /// goes to the base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new IntConverter();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CharsetNode>(deep);
    }

    /// <summary>Sets val.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public IntConverter a()
    {
        // The as cast gives null if slot 0 is empty or was filled with a value that is not an
        // IntConverter.
        return this.Attributes[0] as IntConverter;
    }
}
