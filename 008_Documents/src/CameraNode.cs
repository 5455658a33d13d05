/// <summary>
/// The camera element (Camera, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class CameraNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "prst", "fov", "zoom" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };
    private static readonly string[] childNames = { "rot" };
    private static readonly byte[] childNamespaces = { 10 };

    public CameraNode()
    {
    }

    public CameraNode(params XmlNode[] children)
        : base(children)
    {
    }

    public CameraNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CameraNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "camera"; }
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
                switch (i)
                {
                    case 0: return new EnumConverter<CameraPreset>();
                    case 1: case 2: return new IntConverter();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "rot": return new RotationNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CameraNode>(deep);
    }

    /// <summary>Sets prst.</summary>
    public void a(EnumConverter<CameraPreset> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets fov.</summary>
    public void b(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets zoom.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The prst attribute.</summary>
    public EnumConverter<CameraPreset> g()
    {
        return this.Attributes[0] as EnumConverter<CameraPreset>;
    }

    /// <summary>The fov attribute.</summary>
    public IntConverter b()
    {
        return this.Attributes[1] as IntConverter;
    }

    /// <summary>The zoom attribute.</summary>
    public IntConverter a()
    {
        return this.Attributes[2] as IntConverter;
    }
}
