/// <summary>
/// The gsLst element (GradientStopList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class GradientStopListElement : CompositeSchemaElement
{
    /// <summary>
    /// gs in namespace 10 is the only child name. No attribute tables are declared, so attribute
    /// handling is entirely the base class's.
    /// </summary>
    private static readonly string[] childNames = { "gs" };
    private static readonly byte[] childNamespaces = { 10 };

    public GradientStopListElement()
    {
    }

    public GradientStopListElement(params XmlNode[] children)
        : base(children)
    {
    }

    public GradientStopListElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GradientStopListElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "gsLst"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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
        if (namespaceId == 10)
        {
            switch (localName)
            {
                // Each gs child becomes a GradientStopXml, which holds that stop's pos and color;
                // gs in another namespace goes to the base class.
                case "gs": return new GradientStopXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a GradientStopListElement.
        return this.CloneElement<GradientStopListElement>(deep);
    }
}
