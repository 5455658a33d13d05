/// <summary>
/// The background element (Background, namespace 26); its accessors carry the
/// converters' names.
/// </summary>
internal class FrameTarget : CompositeSchemaElement
{
    /// <summary>
    /// Parallel to attributeNamespaces: position i in both arrays describes one attribute. The same
    /// i is the Attributes slot the accessors below read and write, and the case CreateAttribute
    /// switches on, so adding or reordering an entry means moving all three together.
    /// </summary>
    private static readonly string[] attributeNames = { "id", "fill", "fillcolor", "bwmode", "bwpure", "bwnormal", "targetscreensize" };
    /// <summary>
    /// Namespace id for the name at the same index: the first three share id 0 and the last four
    /// share id 27. CreateAttribute matches only when both the name and this id agree.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 27, 27, 27, 27 };
    /// <summary>
    /// The name fill is also an attribute at index 1. The two do not collide, because attributes
    /// are resolved in CreateAttribute and children in CreateNamespacedChild.
    /// </summary>
    private static readonly string[] childNames = { "fill" };
    private static readonly byte[] childNamespaces = { 26 };

    public FrameTarget()
    {
    }

    public FrameTarget(params XmlNode[] children)
        : base(children)
    {
    }

    public FrameTarget(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FrameTarget(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "background"; }
    }

    internal override byte NamespaceId
    {
        get { return 26; }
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
        // Linear search over seven entries. For example, bwpure with namespaceId 27 stops at i = 4
        // and yields an EnumConverter<ColorMode>, while bwpure with namespaceId 0 matches no entry
        // and falls through to the base class.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // id and fillcolor share the StringValue converter, so the Attributes slot is
                    // all that tells them apart.
                    case 0: case 2: return new StringValue();
                    case 1: return new BoolConverter2();
                    case 3: case 4: case 5: return new EnumConverter<ColorMode>();
                    case 6: return new EnumConverter<ScreenSize>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Only a fill child in namespace 26 gets a typed CellTarget here; any other name or
        // namespace is left to the base class.
        if (namespaceId == 26)
        {
            switch (localName)
            {
                case "fill": return new CellTarget();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument makes the copy a FrameTarget again; deep is passed on unchanged.
        return this.CloneElement<FrameTarget>(deep);
    }

    /// <summary>Sets id.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets fill.</summary>
    public void a(BoolConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets fillcolor.</summary>
    public void b(StringValue value)
    {
        // The parameter type is the same as the id setter's, so only the method name decides the
        // slot: a writes id (slot 0) and b writes fillcolor (slot 2).
        this.Attributes[2] = value;
    }

    /// <summary>Sets bwmode.</summary>
    public void a(EnumConverter<ColorMode> value)
    {
        // The three ColorMode setters a, b and c write slots 3, 4 and 5. A value given to the
        // wrong one is stored under a different attribute, with no error.
        this.Attributes[3] = value;
    }

    /// <summary>Sets bwpure.</summary>
    public void b(EnumConverter<ColorMode> value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets bwnormal.</summary>
    public void c(EnumConverter<ColorMode> value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets targetscreensize.</summary>
    public void a(EnumConverter<ScreenSize> value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue j()
    {
        // The as cast yields null when the slot is empty or holds another type, so callers must
        // check for null.
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The fill attribute.</summary>
    public BoolConverter2 p()
    {
        return this.Attributes[1] as BoolConverter2;
    }

    /// <summary>The fillcolor attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The bwmode attribute.</summary>
    public EnumConverter<ColorMode> b()
    {
        return this.Attributes[3] as EnumConverter<ColorMode>;
    }

    /// <summary>The bwpure attribute.</summary>
    public EnumConverter<ColorMode> n()
    {
        return this.Attributes[4] as EnumConverter<ColorMode>;
    }

    /// <summary>The bwnormal attribute.</summary>
    public EnumConverter<ColorMode> a()
    {
        return this.Attributes[5] as EnumConverter<ColorMode>;
    }

    /// <summary>The targetscreensize attribute.</summary>
    public EnumConverter<ScreenSize> o()
    {
        return this.Attributes[6] as EnumConverter<ScreenSize>;
    }
}
