/// <summary>
/// The n element (NameIndex of SpreadsheetML, namespace 22): a shared-item index x and its
/// flag s.
/// </summary>
internal class FlagAndIndexElement : ContainerElement
{
    /// <summary>
    /// x sits at slot 0 and s at slot 1; the accessors below index AttributeSlots() by these
    /// positions.
    /// </summary>
    private static readonly string[] attributeNames = { "x", "s" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public FlagAndIndexElement()
    {
    }

    public override string ElementName
    {
        get { return "n"; }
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
    /// Unlike the table walk in the other classes, this checks namespace 0 first and then switches
    /// on the literal name: x gives a UIntValue and s a BoolValue. Renaming an entry in
    /// attributeNames would therefore not change this mapping.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        if (namespaceId == 0)
        {
            switch (localName)
            {
                case "x":
                    return new UIntValue();
                case "s":
                    return new BoolValue();
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FlagAndIndexElement>(deep);
    }

    /// <summary>The s attribute.</summary>
    public BoolValue a()
    {
        // This uses a direct cast rather than as: an empty slot gives null, but a slot holding
        // another type throws InvalidCastException.
        return (BoolValue)this.AttributeSlots()[1];
    }

    public void a(BoolValue value)
    {
        this.AttributeSlots()[1] = value;
    }

    /// <summary>The x attribute.</summary>
    public UIntValue b()
    {
        // This reads slot 0 (x), the same slot that a(UIntValue) writes; the direct cast throws if
        // the slot holds another type.
        return (UIntValue)this.AttributeSlots()[0];
    }

    public void a(UIntValue value)
    {
        this.AttributeSlots()[0] = value;
    }
}
