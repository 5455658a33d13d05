/// <summary>
/// The prstTxWarp element (PresetTextWrap, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PresetTextWarpNode : CompositeSchemaElement
{
    /// <summary>
    /// attributeNames and attributeNamespaces are parallel arrays. Entry i of one pairs with entry
    /// i of the other, and CreateAttribute matches on both, so prst is recognised only with
    /// namespace id 0, not with the element's own id 10.
    /// </summary>
    private static readonly string[] attributeNames = { "prst" };
    private static readonly byte[] attributeNamespaces = { 0 };
    /// <summary>
    /// avLst pairs with namespace id 10 in childNamespaces, the same id the element itself reports.
    /// Adding a child means extending both arrays at the same index and adding a case to
    /// CreateNamespacedChild.
    /// </summary>
    private static readonly string[] childNames = { "avLst" };
    private static readonly byte[] childNamespaces = { 10 };

    public PresetTextWarpNode()
    {
    }

    public PresetTextWarpNode(params XmlNode[] children)
        : base(children)
    {
    }

    public PresetTextWarpNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PresetTextWarpNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "prstTxWarp"; }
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
        // Scans for an entry whose name and namespace both match, then maps its index to a
        // converter. For example, ("prst", 0) hits index 0 and yields
        // EnumConverter<TextWarpShape>, while ("prst", 10) matches nothing and ends in the base
        // method.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<TextWarpShape>();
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
                case "avLst": return new GuideListNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PresetTextWarpNode>(deep);
    }

    /// <summary>Sets prst.</summary>
    public void a(EnumConverter<TextWarpShape> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The prst attribute.</summary>
    public EnumConverter<TextWarpShape> b()
    {
        // The as cast yields null when slot 0 is empty and also when it holds a value of another
        // type, so callers must test the result before using it.
        return this.Attributes[0] as EnumConverter<TextWarpShape>;
    }
}
