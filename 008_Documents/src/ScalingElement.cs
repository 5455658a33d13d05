/// <summary>
/// The scaling element (Scaling, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ScalingElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "logBase", "orientation", "max", "min", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11 };

    public ScalingElement()
    {
    }

    public ScalingElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ScalingElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ScalingElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "scaling"; }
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
                case "logBase": return new DoubleValueAttribute();
                case "orientation": return new OrientationElement();
                case "max": return new DoubleLeaf();
                case "min": return new DoubleField();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScalingElement>(deep);
    }
}
