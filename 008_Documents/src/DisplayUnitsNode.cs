/// <summary>
/// The dispUnits element (DisplayUnits, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DisplayUnitsNode : CompositeSchemaElement
{
    /// <summary>
    /// Lists four children in namespace 11, including dispUnitsLbl, which CreateNamespacedChild
    /// builds as a DisplayUnitsLabelParent.
    /// </summary>
    private static readonly string[] childNames = { "custUnit", "builtInUnit", "dispUnitsLbl", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11 };

    public DisplayUnitsNode()
    {
    }

    public DisplayUnitsNode(params XmlNode[] children)
        : base(children)
    {
    }

    public DisplayUnitsNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DisplayUnitsNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dispUnits"; }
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

    /// <summary>
    /// Only custUnit, builtInUnit and dispUnitsLbl have their own case here; extLst, although it
    /// appears in childNames, falls through to the base class like any unknown name.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "custUnit": return new CustomUnitElement();
                case "builtInUnit": return new BuiltInUnitElement();
                case "dispUnitsLbl": return new DisplayUnitsLabelParent();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DisplayUnitsNode>(deep);
    }
}
