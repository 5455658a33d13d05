/// <summary>
/// The pt element (StringPoint, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class StringPointElement : CompositeSchemaElement
{
    /// <summary>
    /// Attributes and children use separate table pairs. idx is attribute slot 0 with namespace id
    /// 0, while v is the only child, under namespace 11.
    /// </summary>
    private static readonly string[] attributeNames = { "idx" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "v" };
    private static readonly byte[] childNamespaces = { 11 };

    public StringPointElement()
    {
    }

    public StringPointElement(params XmlNode[] children)
        : base(children)
    {
    }

    public StringPointElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public StringPointElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pt"; }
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

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    /// <summary>
    /// idx is matched by both name and namespace id, so an idx under any other id is not matched
    /// and goes to the base. A match returns a new UIntValue.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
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
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only v under namespace 11 becomes a NumericValueElement; other names and namespaces are
    /// handed to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "v": return new NumericValueElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<StringPointElement>(deep);
    }

    /// <summary>Sets idx.</summary>
    public void SetIndex(UIntValue value)
    {
        // Slot 0 must stay equal to idx's position in attributeNames, since SetIndex and GetIndex
        // both hard-code it.
        this.Attributes[0] = value;
    }

    /// <summary>The idx attribute.</summary>
    public UIntValue GetIndex()
    {
        // Because of the as cast, this returns null if idx was never set or the slot holds another
        // type.
        return this.Attributes[0] as UIntValue;
    }
}
