/// <summary>
/// The secondPiePt element (SecondPiePoint, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class UnsignedIntElement : ContainerElement
{
    /// <summary>
    /// val, with no namespace, is the only attribute and occupies slot 0 of Attributes, which all
    /// four accessors below use.
    /// </summary>
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public UnsignedIntElement()
    {
    }

    public override string ElementName
    {
        get { return "secondPiePt"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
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
    /// When the name and namespace match val, returns a UIntValue to hold the attribute; anything
    /// else is left to the base class.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new UIntValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<UnsignedIntElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void SetValueNode(UIntValue value)
    {
        // SetValueNode and a(UIntValue) do the same thing: both overwrite slot 0, null included.
        this.Attributes[0] = value;
    }

    /// <summary>Sets val.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public UIntValue a()
    {
        // Yields null when slot 0 is empty or holds something other than a UIntValue, because the
        // cast uses as.
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The val attribute (the pie-of-pie reader's spelling).</summary>
    public UIntValue GetValueNode()
    {
        // Delegates to a() so that the two getters always return the same object.
        return this.a();
    }
}
