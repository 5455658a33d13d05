/// <summary>
/// Base of the elements that share the content of HyperlinkOnClick (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class FillTarget : CompositeSchemaElement
{
    /// <summary>
    /// Index i here is also the slot index that the accessors below read and write, so reordering
    /// this array would move every accessor onto a different attribute.
    /// </summary>
    private static readonly string[] attributeNames = { "id", "invalidUrl", "action", "tgtFrame", "tooltip", "history", "highlightClick", "endSnd" };
    /// <summary>
    /// Parallel to attributeNames. Only id carries namespace 19 and the rest are unqualified (0),
    /// so id is recognised only when it arrives qualified with namespace 19.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 19, 0, 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Both children carry namespace 10 in childNamespaces, which matches the namespace checked in
    /// CreateNamespacedChild.
    /// </summary>
    private static readonly string[] childNames = { "snd", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10 };

    protected FillTarget()
    {
    }

    protected FillTarget(params XmlNode[] children)
        : base(children)
    {
    }

    protected FillTarget(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected FillTarget(string outerXml)
        : base(outerXml)
    {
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
    /// The attribute is found by name and namespace together, and its index then picks the value
    /// type: indices 0 to 4 give a StringValue and 5 to 7 a BoolValue. For example, ("tooltip", 0)
    /// stops at i = 4 and yields a StringValue, while ("id", 0) matches nothing because id needs
    /// namespace 19, so it falls to the base factory.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: case 2: case 3: case 4: return new StringValue();
                    case 5: case 6: case 7: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only namespace 10 is handled here; every other namespace or name is passed to the base
    /// factory.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "snd": return new EffectList2();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>Sets id.</summary>
    public void c(StringValue value)
    {
        // Setter letters are shared across parameter types: c(StringValue) writes slot 0 while
        // c(BoolValue) writes slot 7, so the argument's static type picks the attribute. A bare
        // null passed to a, b or c is ambiguous to the compiler and needs a cast.
        this.Attributes[0] = value;
    }

    /// <summary>Sets invalidUrl.</summary>
    public void b(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets action.</summary>
    public void d(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets tgtFrame.</summary>
    public void e(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets tooltip.</summary>
    public void a(StringValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets history.</summary>
    public void a(BoolValue value)
    {
        // a(BoolValue) writes slot 5 (history), whereas a(StringValue) writes slot 4 (tooltip).
        this.Attributes[5] = value;
    }

    /// <summary>Sets highlightClick.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets endSnd.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue o()
    {
        // The as cast yields null both when slot 0 is empty and when it holds something other than
        // a StringValue.
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The invalidUrl attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The action attribute.</summary>
    public StringValue r()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The tgtFrame attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The tooltip attribute.</summary>
    public StringValue j()
    {
        return this.Attributes[4] as StringValue;
    }

    /// <summary>The history attribute.</summary>
    public BoolValue a()
    {
        // Getter and setter letters do not pair up: a() reads slot 5 (history), while
        // a(StringValue) writes slot 4.
        return this.Attributes[5] as BoolValue;
    }

    /// <summary>The highlightClick attribute.</summary>
    public BoolValue q()
    {
        return this.Attributes[6] as BoolValue;
    }

    /// <summary>The endSnd attribute.</summary>
    public BoolValue n()
    {
        return this.Attributes[7] as BoolValue;
    }
}
