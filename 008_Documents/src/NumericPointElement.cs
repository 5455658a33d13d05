/// <summary>
/// The pt element (NumericPoint, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class NumericPointElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "idx", "formatCode" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    private static readonly string[] childNames = { "v" };
    private static readonly byte[] childNamespaces = { 11 };

    public NumericPointElement()
    {
    }

    public NumericPointElement(params XmlNode[] children)
        : base(children)
    {
    }

    public NumericPointElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public NumericPointElement(string outerXml)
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

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new UIntValue();
                    case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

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
        return this.CloneElement<NumericPointElement>(deep);
    }

    /// <summary>Sets idx.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets formatCode.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The idx attribute.</summary>
    public UIntValue a()
    {
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>Sets the v child.</summary>
    public void a(NumericValueElement value)
    {
        this.SetElement(0, value);
    }

    /// <summary>The formatCode attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[1] as StringValue;
    }
}
