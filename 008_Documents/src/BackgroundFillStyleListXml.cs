/// <summary>
/// The bgFillStyleLst element (BackgroundFillStyleList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BackgroundFillStyleListXml : CompositeSchemaElement
{
    /// <summary>
    /// Six fill choices, all in namespace 10, with childNamespaces kept parallel to childNames.
    /// </summary>
    private static readonly string[] childNames = { "noFill", "solidFill", "gradFill", "blipFill", "pattFill", "grpFill" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    /// <summary>
    /// The node can start empty, take child nodes as an array or a sequence, or parse outer XML
    /// through the base class.
    /// </summary>
    public BackgroundFillStyleListXml()
    {
    }

    public BackgroundFillStyleListXml(params XmlNode[] children)
        : base(children)
    {
    }

    public BackgroundFillStyleListXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BackgroundFillStyleListXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "bgFillStyleLst"; }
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

    /// <summary>
    /// Checks namespace 10 first, then matches the local name. The cases are keyed by name, so
    /// their order differing from childNames has no effect. Unknown names, and a known name such as
    /// "solidFill" outside namespace 10, go to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "gradFill": return new GradientFillElement();
                case "noFill": return new NoFillElement();
                case "solidFill": return new SolidFillElement();
                case "blipFill": return new BlipFillElement();
                case "pattFill": return new PatternFillElement2();
                case "grpFill": return new FillStyleElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Forwards deep to CloneElement, with this class as the type argument.
        return this.CloneElement<BackgroundFillStyleListXml>(deep);
    }
}
