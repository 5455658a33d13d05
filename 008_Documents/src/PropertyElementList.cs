/// <summary>
/// The coreProperties element (namespace 2): the root of the core properties part, holding the
/// Dublin Core and core property elements.
/// </summary>
internal class PropertyElementList : CompositeSchemaElement
{
    /// <summary>
    /// childNames and childNamespaces are parallel. Id 2 covers most core properties; 6 covers
    /// creator, description, identifier, language, subject and title; 7 covers created and
    /// modified. CreateNamespacedChild groups its cases the same way.
    /// </summary>
    private static readonly string[] childNames = { "category", "contentStatus", "contentType", "created", "creator", "description", "identifier", "keywords", "language", "lastModifiedBy", "lastPrinted", "modified", "revision", "subject", "title", "version" };
    private static readonly byte[] childNamespaces = { 2, 2, 2, 7, 6, 6, 6, 2, 6, 2, 2, 7, 2, 6, 6, 2 };

    public PropertyElementList()
    {
    }

    public PropertyElementList(params XmlNode[] children)
        : base(children)
    {
    }

    public PropertyElementList(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PropertyElementList(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "coreProperties"; }
    }

    internal override byte NamespaceId
    {
        get { return 2; }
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
        // The namespace id is checked before the name, so a local name resolves only under its
        // listed id. For example, ("title", 6) gives a TitleDescriptor, but ("title", 2) matches
        // no case and goes to the base method.
        if (namespaceId == 2)
        {
            switch (localName)
            {
                case "category": return new CategoryElement();
                case "contentStatus": return new ContentStatusElement();
                case "contentType": return new ContentTypeElement();
                case "keywords": return new KeywordsElement();
                case "lastModifiedBy": return new LastModifiedByElement();
                case "lastPrinted": return new LastPrintedElement();
                case "revision": return new RevisionProperty();
                case "version": return new VersionDescriptor();
            }
        }
        // Only created and modified are recognised under id 7. A created element arriving with id
        // 2 or 6 is built by the base method instead.
        if (namespaceId == 7)
        {
            switch (localName)
            {
                case "created": return new CreatedElement();
                case "modified": return new ModifiedElement();
            }
        }
        if (namespaceId == 6)
        {
            switch (localName)
            {
                case "creator": return new CreatorElement();
                case "description": return new DescriptionElement();
                case "identifier": return new IdentifierElement();
                case "language": return new LanguageElement();
                case "subject": return new SubjectDescriptor();
                case "title": return new TitleDescriptor();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PropertyElementList>(deep);
    }

    /// <summary>Appends a property element.</summary>
    public void Add(XmlNode part)
    {
        // Appends after any existing children, without regard to the childNames order. Callers
        // that add out of that order get the children in the order they were added.
        this.AppendChild(part);
    }

    /// <summary>The property elements in document order.</summary>
    public System.Collections.Generic.IEnumerable<XmlNode> Parts
    {
        // Returns ChildNodes as it is, so it yields every child, not only the ones
        // CreateNamespacedChild builds.
        get { return this.ChildNodes; }
    }
}
