/// <summary>
/// The lin element (LinearGradientFill, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class GradientSource : ContainerElement
{
    /// <summary>
    /// ang at index 0 and scaled at index 1, both with namespace id 0. These indexes are the
    /// Attributes slots the accessors use.
    /// </summary>
    private static readonly string[] attributeNames = { "ang", "scaled" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public GradientSource()
    {
    }

    public override string ElementName
    {
        get { return "lin"; }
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
    /// Like GapDepthBase, this ContainerElement resolves attributes in CreateChild. ang gives an
    /// IntConverter, scaled a BoolValue, and any other pair goes to the base.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new IntConverter();
                    case 1: return new BoolValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<GradientSource>(deep);
    }

    /// <summary>Sets ang.</summary>
    public void a(IntConverter value)
    {
        // The two a setters differ only by parameter type: an IntConverter goes to ang (slot 0)
        // and a BoolValue to scaled (slot 1).
        this.Attributes[0] = value;
    }

    /// <summary>Sets scaled.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The ang attribute.</summary>
    public IntConverter a()
    {
        // The getters a and b read slots 0 and 1, and either returns null for an unset slot or a
        // mismatched type.
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The scaled attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[1] as BoolValue;
    }
}
