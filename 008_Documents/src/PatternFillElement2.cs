/// <summary>
/// The pattFill element (PatternFill, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PatternFillElement2 : CompositeSchemaElement
{
    /// <summary>
    /// The attribute tables are parallel arrays. Entry i of attributeNames pairs with entry i of
    /// attributeNamespaces, and i is also the slot in Attributes, so "prst" with namespace 0 is
    /// slot 0.
    /// </summary>
    private static readonly string[] attributeNames = { "prst" };
    private static readonly byte[] attributeNamespaces = { 0 };
    /// <summary>
    /// The child order fixes the slot indexes that the setters pass to SetElement: "fgClr" is 0 and
    /// "bgClr" is 1, both in namespace 10.
    /// </summary>
    private static readonly string[] childNames = { "fgClr", "bgClr" };
    private static readonly byte[] childNamespaces = { 10, 10 };

    public PatternFillElement2()
    {
    }

    /// <summary>
    /// This constructor and the next two hand their argument unchanged to the base: a child node
    /// array, a child node sequence, or an outerXml string.
    /// </summary>
    public PatternFillElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public PatternFillElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PatternFillElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pattFill"; }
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
    /// The loop looks for the index where both the local name and the namespace match. Only index 0
    /// exists, so "prst" in namespace 0 yields a new EnumConverter&lt;PatternFillType&gt;. "prst"
    /// in any other namespace, or any other name, falls through to the base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<PatternFillType>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only namespace 10 is searched here. "fgClr" becomes a ColorModelTarget and "bgClr" a
    /// ColorModelSource; every other name or namespace is left to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "fgClr": return new ColorModelTarget();
                case "bgClr": return new ColorModelSource();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Giving this class as the type argument makes the clone a PatternFillElement2 as well.
        return this.CloneElement<PatternFillElement2>(deep);
    }

    /// <summary>Sets prst.</summary>
    public void a(EnumConverter<PatternFillType> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The prst attribute.</summary>
    public EnumConverter<PatternFillType> c()
    {
        // Because of `as`, this returns null when slot 0 is empty or holds a value of another
        // type.
        return this.Attributes[0] as EnumConverter<PatternFillType>;
    }

    /// <summary>Sets the bgClr child.</summary>
    public void a(ColorModelSource value)
    {
        // Slot 1 is the position of "bgClr" in childNames. The overloads of a are told apart only
        // by argument type, so the static type at the call site decides which slot is written.
        this.SetElement(1, value);
    }

    /// <summary>Sets the fgClr child.</summary>
    public void a(ColorModelTarget value)
    {
        // Slot 0 is the position of "fgClr" in childNames.
        this.SetElement(0, value);
    }
}
