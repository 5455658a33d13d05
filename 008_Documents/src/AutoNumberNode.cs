/// <summary>
/// The buAutoNum element (AutoNumberedBullet, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class AutoNumberNode : ContainerElement
{
    /// <summary>
    /// Index order matters: type is slot 0 and startAt is slot 1 of Attributes, and each pairs with
    /// the namespace byte at the same position.
    /// </summary>
    private static readonly string[] attributeNames = { "type", "startAt" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public AutoNumberNode()
    {
    }

    public override string ElementName
    {
        get { return "buAutoNum"; }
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

    /// <summary>
    /// The loop index picks the converter. A match at position 0 (type) yields an EnumConverter
    /// over NumberingFormat2, and position 1 (startAt) yields an IntConverter. Both require
    /// namespace 0; anything else goes to the base class.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<NumberingFormat2>();
                    case 1: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AutoNumberNode>(deep);
    }

    /// <summary>Sets type.</summary>
    public void a(EnumConverter<NumberingFormat2> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets startAt.</summary>
    public void a(IntConverter value)
    {
        // The two a overloads differ only by parameter type, so the argument's converter type
        // decides whether slot 0 or slot 1 is written.
        this.Attributes[1] = value;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<NumberingFormat2> a()
    {
        return this.Attributes[0] as EnumConverter<NumberingFormat2>;
    }

    /// <summary>The startAt attribute.</summary>
    public IntConverter b()
    {
        // Because of the as cast, this returns null when startAt is unset or holds another type.
        return this.Attributes[1] as IntConverter;
    }
}
