/// <summary>
/// The lightRig element (LightRig, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LightRigNode : CompositeSchemaElement
{
    /// <summary>
    /// rig is Attributes slot 0 and dir is slot 1. The accessor pairs below index the slots by
    /// these positions, so reordering this array would change which value each accessor sees.
    /// </summary>
    private static readonly string[] attributeNames = { "rig", "dir" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    /// <summary>
    /// The only child, rot, is child slot 0 in namespace 10, the element's own namespace.
    /// </summary>
    private static readonly string[] childNames = { "rot" };
    private static readonly byte[] childNamespaces = { 10 };

    public LightRigNode()
    {
    }

    public LightRigNode(params XmlNode[] children)
        : base(children)
    {
    }

    public LightRigNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LightRigNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lightRig"; }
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

    /// <summary>
    /// Matches name and namespace at the same index and returns a converter typed for that slot.
    /// For example, dir with no namespace is found at i = 1 and gets an
    /// EnumConverter&lt;Placement&gt;, while rig at i = 0 gets one for LightRigEnum. Anything else
    /// goes to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<LightRigEnum>();
                    case 1: return new EnumConverter<Placement>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only rot in namespace 10 becomes a RotationNode. Every other child name or namespace is
    /// built by the base class.
    /// </summary>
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
        return this.CloneElement<LightRigNode>(deep);
    }

    /// <summary>Sets rig.</summary>
    public void a(EnumConverter<LightRigEnum> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets dir.</summary>
    public void a(EnumConverter<Placement> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The rig attribute.</summary>
    public EnumConverter<LightRigEnum> a()
    {
        // rig is read from slot 0. The as cast yields null for an empty slot or a converter of
        // another type.
        return this.Attributes[0] as EnumConverter<LightRigEnum>;
    }

    /// <summary>The dir attribute.</summary>
    public EnumConverter<Placement> c()
    {
        // dir comes from slot 1 with an as cast, so a mismatched converter type returns null
        // instead of throwing.
        return this.Attributes[1] as EnumConverter<Placement>;
    }

    /// <summary>Sets the rot child.</summary>
    public void a(RotationNode value)
    {
        this.SetElement(0, value);
    }

    /// <summary>The rot child.</summary>
    public RotationNode b()
    {
        // Fetches child slot 0, the rot position in childNames, typed as RotationNode through
        // GetElement.
        return this.GetElement<RotationNode>(0);
    }
}
