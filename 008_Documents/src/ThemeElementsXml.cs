/// <summary>
/// The themeElements element (ThemeElements, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ThemeElementsXml : CompositeSchemaElement
{
    /// <summary>
    /// Child names in schema order, and each SetElement index below is a position in this array:
    /// clrScheme is 0, fontScheme 1, fmtScheme 2 and extLst 3.
    /// </summary>
    private static readonly string[] childNames = { "clrScheme", "fontScheme", "fmtScheme", "extLst" };
    /// <summary>
    /// One namespace id per child name at the same index; all four children share namespace 10 with
    /// themeElements itself, and the array must stay as long as childNames.
    /// </summary>
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public ThemeElementsXml()
    {
    }

    public ThemeElementsXml(params XmlNode[] children)
        : base(children)
    {
    }

    public ThemeElementsXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ThemeElementsXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "themeElements"; }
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
        // Only names in namespace 10 are mapped here. Any other namespace, or a local name in
        // namespace 10 that no case lists, falls through to the base factory.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "clrScheme": return new ColorSchemeElement();
                case "fontScheme": return new FontSchemeXml();
                case "fmtScheme": return new FormatSchemeXml();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument names this class, so the clone is requested as a ThemeElementsXml, and
        // deep is passed through unchanged.
        return this.CloneElement<ThemeElementsXml>(deep);
    }

    /// <summary>Sets the clrScheme child.</summary>
    public void a(ColorSchemeElement value)
    {
        // Slot 0 is clrScheme's position in childNames; the fontScheme and fmtScheme setters below
        // use 1 and 2 the same way.
        this.SetElement(0, value);
    }

    /// <summary>Sets the fontScheme child.</summary>
    public void a(FontSchemeXml value)
    {
        this.SetElement(1, value);
    }

    /// <summary>Sets the fmtScheme child.</summary>
    public void a(FormatSchemeXml value)
    {
        this.SetElement(2, value);
    }
}
