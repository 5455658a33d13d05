/// <summary>
/// The protection element (Protection, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ProtectionElement2 : CompositeSchemaElement
{
    private static readonly string[] childNames = { "chartObject", "data", "formatting", "selection", "userInterface" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11 };

    public ProtectionElement2()
    {
    }

    public ProtectionElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public ProtectionElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ProtectionElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "protection"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "chartObject": return new BoolValueElement2();
                case "data": return new BoolDataElement();
                case "formatting": return new IBoolAttribute();
                case "selection": return new BooleanTagElement();
                case "userInterface": return new BoolNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ProtectionElement2>(deep);
    }
}
