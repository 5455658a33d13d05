/// <summary>
/// The wrap element (TextWrap, namespace 28); its accessors carry the
/// converters' names.
/// </summary>
internal class WrapModel : ContainerElement
{
    private static readonly string[] attributeNames = { "type", "side", "anchorx", "anchory" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public WrapModel()
    {
    }

    public override string ElementName
    {
        get { return "wrap"; }
    }

    internal override byte NamespaceId
    {
        get { return 28; }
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
                    case 0: return new EnumConverter<WrapMode>();
                    case 1: return new EnumConverter<Side>();
                    case 2: return new EnumConverter<AnchorBase>();
                    case 3: return new EnumConverter<ReferenceFrame>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<WrapModel>(deep);
    }

    /// <summary>Sets type.</summary>
    public void a(EnumConverter<WrapMode> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets side.</summary>
    public void a(EnumConverter<Side> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets anchorx.</summary>
    public void a(EnumConverter<AnchorBase> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets anchory.</summary>
    public void a(EnumConverter<ReferenceFrame> value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<WrapMode> a()
    {
        return this.Attributes[0] as EnumConverter<WrapMode>;
    }

    /// <summary>The side attribute.</summary>
    public EnumConverter<Side> g()
    {
        return this.Attributes[1] as EnumConverter<Side>;
    }

    /// <summary>The anchorx attribute.</summary>
    public EnumConverter<AnchorBase> b()
    {
        return this.Attributes[2] as EnumConverter<AnchorBase>;
    }

    /// <summary>The anchory attribute.</summary>
    public EnumConverter<ReferenceFrame> c()
    {
        return this.Attributes[3] as EnumConverter<ReferenceFrame>;
    }
}
