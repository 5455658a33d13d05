/// <summary>
/// The formulas element (Formulas, namespace 26); its accessors carry the
/// converters' names.
/// </summary>
internal class FormulasModel : CompositeSchemaElement
{
    /// <summary>
    /// Entry i of childNames pairs with entry i of childNamespaces, so the one known child is "f"
    /// under namespace id 26.
    /// </summary>
    private static readonly string[] childNames = { "f" };
    private static readonly byte[] childNamespaces = { 26 };

    public FormulasModel()
    {
    }

    public FormulasModel(params XmlNode[] children)
        : base(children)
    {
    }

    public FormulasModel(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    /// <summary>
    /// Takes the element's outer XML text and leaves parsing it to the base constructor.
    /// </summary>
    public FormulasModel(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "formulas"; }
    }

    internal override byte NamespaceId
    {
        get { return 26; }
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
    /// Only a child with namespace id 26 and local name "f" becomes a new ItemSink. Every other
    /// name, including "f" under another namespace id, is left to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 26)
        {
            switch (localName)
            {
                case "f": return new ItemSink();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FormulasModel>(deep);
    }
}
