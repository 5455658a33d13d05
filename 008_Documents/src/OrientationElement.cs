/// <summary>
/// The orientation element (Orientation, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class OrientationElement : ContainerElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public OrientationElement()
    {
    }

    public override string ElementName
    {
        get { return "orientation"; }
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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<MinMaxOrder>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<OrientationElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void a(EnumConverter<MinMaxOrder> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public EnumConverter<MinMaxOrder> a()
    {
        return this.Attributes[0] as EnumConverter<MinMaxOrder>;
    }
}
