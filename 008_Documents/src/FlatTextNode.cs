/// <summary>
/// The flatTx element (FlatText, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FlatTextNode : ContainerElement
{
    /// <summary>
    /// z is the only attribute; it is unqualified and sits at slot 0.
    /// </summary>
    private static readonly string[] attributeNames = { "z" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public FlatTextNode()
    {
    }

    public override string ElementName
    {
        get { return "flatTx"; }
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
    /// ("z", 0) yields a LongConverter2; any other name or namespace goes to base.CreateChild.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new LongConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>
    /// Cloning goes through CloneElement typed as FlatTextNode, so the copy keeps this concrete
    /// type.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FlatTextNode>(deep);
    }

    /// <summary>Sets z.</summary>
    public void SetValueAttribute(LongConverter2 value)
    {
        // SetValueAttribute and ValueAttribute share slot 0, the position of z in attributeNames.
        this.Attributes[0] = value;
    }

    /// <summary>The z attribute.</summary>
    public LongConverter2 ValueAttribute()
    {
        // This is null when z is unset or the slot holds something other than a LongConverter2.
        return this.Attributes[0] as LongConverter2;
    }
}
