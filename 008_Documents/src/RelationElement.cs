/// <summary>
/// The rel element (Relation, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class RelationElement : ContainerElement
{
    private static readonly string[] attributeNames = { "ext", "idsrc", "iddest", "idcntr" };
    private static readonly byte[] attributeNamespaces = { 26, 0, 0, 0 };

    public RelationElement()
    {
    }

    public override string ElementName
    {
        get { return "rel"; }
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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<ViewMode>();
                    case 1: case 2: case 3: return new StringValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RelationElement>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetBirthday(EnumConverter<ViewMode> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets idcntr.</summary>
    public void SetFirstName(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets iddest.</summary>
    public void SetLastName(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets idsrc.</summary>
    public void SetEmail(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> BirthdayAttribute()
    {
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }

    /// <summary>The idcntr attribute.</summary>
    public StringValue FirstNameAttribute()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The iddest attribute.</summary>
    public StringValue LastNameAttribute()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The idsrc attribute.</summary>
    public StringValue EmailAttribute()
    {
        return this.Attributes[1] as StringValue;
    }
}
