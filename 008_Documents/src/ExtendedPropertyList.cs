/// <summary>
/// The Properties element (namespace 3): the root of the application properties part.
/// </summary>
internal class ExtendedPropertyList : CompositeSchemaElement
{
    private static readonly string[] childNames = { "Template", "Manager", "Company", "Pages", "Words", "Characters", "PresentationFormat", "Lines", "Paragraphs", "Slides", "Notes", "TotalTime", "HiddenSlides", "MMClips", "ScaleCrop", "LinksUpToDate", "CharactersWithSpaces", "SharedDoc", "HyperlinksChanged", "AppVersion", "DigSig", "Application", "DocSecurity" };
    private static readonly byte[] childNamespaces = { 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 };

    public ExtendedPropertyList()
    {
    }

    public ExtendedPropertyList(params XmlNode[] children)
        : base(children)
    {
    }

    public ExtendedPropertyList(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ExtendedPropertyList(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "Properties"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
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
        if (namespaceId == 3)
        {
            switch (localName)
            {
                case "Template": return new TemplateProperty();
                case "Manager": return new ManagerProperty();
                case "Company": return new CompanyProperty();
                case "Pages": return new PagesProperty();
                case "Words": return new WordsProperty();
                case "Characters": return new CharactersProperty();
                case "PresentationFormat": return new PresentationFormatProperty();
                case "Lines": return new LinesProperty();
                case "Paragraphs": return new ParagraphsProperty();
                case "Slides": return new SlidesProperty();
                case "Notes": return new NotesProperty();
                case "TotalTime": return new TotalTimeProperty();
                case "HiddenSlides": return new HiddenSlidesProperty();
                case "MMClips": return new MultimediaClipsProperty();
                case "ScaleCrop": return new ScaleCropProperty();
                case "LinksUpToDate": return new LinksUpToDateProperty();
                case "CharactersWithSpaces": return new CharactersWithSpacesProperty();
                case "SharedDoc": return new SharedDocumentProperty();
                case "HyperlinksChanged": return new HyperlinksChangedProperty();
                case "AppVersion": return new ApplicationVersionProperty();
                case "DigSig": return new DigitalSignatureProperty();
                case "Application": return new ApplicationProperty();
                case "DocSecurity": return new DocumentSecurityProperty();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ExtendedPropertyList>(deep);
    }

    /// <summary>Appends a property element.</summary>
    public void Add(XmlNode part)
    {
        this.AppendChild(part);
    }

    /// <summary>The property elements in document order.</summary>
    public System.Collections.Generic.IEnumerable<XmlNode> Parts
    {
        get { return this.ChildNodes; }
    }
}
