/// <summary>
/// The r element (Rule, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class GroupElement : CompositeSchemaElement
{
    /// <summary>
    /// Attribute slots 0 to 3 hold id, type, how and idref. The Set and Get pairs below (SetName
    /// and NameAttribute, and so on) address them by these indices.
    /// </summary>
    private static readonly string[] attributeNames = { "id", "type", "how", "idref" };
    /// <summary>
    /// All four attribute ids are 0, so matching in CreateAttribute requires namespace id 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };
    private static readonly string[] childNames = { "proxy" };
    /// <summary>
    /// The proxy child is listed in namespace 27. There is no CreateNamespacedChild override, so
    /// building it is left entirely to the base class.
    /// </summary>
    private static readonly byte[] childNamespaces = { 27 };

    public GroupElement()
    {
    }

    public GroupElement(params XmlNode[] children)
        : base(children)
    {
    }

    public GroupElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GroupElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "r"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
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
                // id (0) and idref (3) share StringValue. type (1) uses
                // EnumConverter<ConnectorKindType>, and how (2) uses EnumConverter<TextAnchor3>.
                switch (i)
                {
                    case 0: case 3: return new StringValue();
                    case 1: return new EnumConverter<ConnectorKindType>();
                    case 2: return new EnumConverter<TextAnchor3>();
                }
            }
        }
        // When no entry matches, the base decides what to build.
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<GroupElement>(deep);
    }

    /// <summary>Sets id.</summary>
    public void SetName(StringValue value)
    {
        // SetName writes the id attribute in slot 0, and NameAttribute reads it back.
        this.Attributes[0] = value;
    }

    /// <summary>Sets type.</summary>
    public void SetState(EnumConverter<ConnectorKindType> value)
    {
        // SetState takes the converter type that CreateAttribute builds for slot 1, so parsed and
        // assigned values share a type.
        this.Attributes[1] = value;
    }

    /// <summary>Sets how.</summary>
    public void SetKind(EnumConverter<TextAnchor3> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets idref.</summary>
    public void SetCode(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue NameAttribute()
    {
        // The Get methods return null when their slot is empty or holds a different type.
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<ConnectorKindType> StateAttribute()
    {
        // The cast target must match the type built for index 1 in CreateAttribute, otherwise the
        // result is always null.
        return this.Attributes[1] as EnumConverter<ConnectorKindType>;
    }

    /// <summary>The how attribute.</summary>
    public EnumConverter<TextAnchor3> KindAttribute()
    {
        return this.Attributes[2] as EnumConverter<TextAnchor3>;
    }

    /// <summary>The idref attribute.</summary>
    public StringValue CodeAttribute()
    {
        // CodeAttribute reads idref from slot 3.
        return this.Attributes[3] as StringValue;
    }
}
