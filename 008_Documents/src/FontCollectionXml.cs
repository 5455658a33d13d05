/// <summary>
/// Base of the elements that share the content of MajorFont (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class FontCollectionXml : CompositeSchemaElement
{
    /// <summary>
    /// Parallel with childNamespaces by index: five names, all in namespace 10, so the two arrays
    /// must keep the same length.
    /// </summary>
    private static readonly string[] childNames = { "latin", "ea", "cs", "font", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    protected FontCollectionXml()
    {
    }

    protected FontCollectionXml(params XmlNode[] children)
        : base(children)
    {
    }

    protected FontCollectionXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected FontCollectionXml(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// Every subclass inherits namespace 10 together with the child table and child factory below.
    /// </summary>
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
    /// latin, ea and cs each get their own element type, font becomes a SupplementalFontElement and
    /// extLst an AudioSourceType. Anything outside namespace 10, or outside these five names, goes
    /// to the base factory.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "latin": return new LatinFontElement();
                case "ea": return new EastAsianFontElement();
                case "cs": return new ComplexScriptFontElement();
                case "font": return new SupplementalFontElement();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
