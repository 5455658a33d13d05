/// <summary>
/// The ds element (DashStop, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class DashStopElement : ContainerElement
{
    /// <summary>
    /// d takes slot 0 and sp takes slot 1. SetDashLength/DashLength and SetSpaceLength/SpaceLength
    /// index Attributes by these positions.
    /// </summary>
    private static readonly string[] attributeNames = { "d", "sp" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public DashStopElement()
    {
    }

    public override string ElementName
    {
        get { return "ds"; }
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
    /// Both attributes share one converter type, so cases 0 and 1 both return an IntConverter. For
    /// example, ("sp", 0) matches at i = 1. A name under a namespace id other than 0 finds no match
    /// and goes to the base method.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DashStopElement>(deep);
    }

    /// <summary>Sets d.</summary>
    public void SetDashLength(IntConverter value)
    {
        // Overwrites slot 0 with the given converter, without any check on the value.
        this.Attributes[0] = value;
    }

    /// <summary>Sets sp.</summary>
    public void SetSpaceLength(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The d attribute.</summary>
    public IntConverter DashLength()
    {
        // These accessors are methods rather than properties. Each returns null if its slot is
        // unset or holds another type.
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The sp attribute.</summary>
    public IntConverter SpaceLength()
    {
        // Reads slot 1, the slot SetSpaceLength writes.
        return this.Attributes[1] as IntConverter;
    }
}
