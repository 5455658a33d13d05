using System.Collections.Generic;

/// <summary>
/// Represents the comments element, holding the authors and the comment list.
/// </summary>
internal class CommentsElement : ElementBase3
{
    /// <summary>
    /// Parallel to childNames: entry i is the namespace id of child i. The same i is the index that
    /// GetElement and SetElement use below, so both arrays must keep one order.
    /// </summary>
    private static readonly byte[] childKinds = new byte[] { 22, 22, 22 };
    private static readonly string[] childNames = new string[] { "authors", "commentList", "extLst" };

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CommentsElement"/> class.
    /// </summary>
    public CommentsElement()
    {
    }

    /// <summary>
    /// Initializes a new instance of the CommentsElement class bound to the specified container.
    /// </summary>
    /// <param name="container">The container of the new instance.</param>
    internal CommentsElement(ElementContainer2 container) : base((Entity)container)
    {
    }

    /// <summary>
    /// Initializes a new instance of the CommentsElement class with the specified child elements.
    /// </summary>
    /// <param name="childElements">Specifies child elements of the new <see cref="CommentsElement"/>.</param>
    public CommentsElement(params XmlNode[] childElements) : base(childElements)
    {
    }

    /// <summary>
    /// Initializes a new instance of the CommentsElement class with the specified child elements.
    /// </summary>
    /// <param name="childElements">Specifies child elements of the new <see cref="CommentsElement"/>.</param>
    public CommentsElement(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    /// <summary>
    /// Initializes a new instance of the CommentsElement class from outer XML.
    /// </summary>
    /// <param name="outerXml">Specifies the outer XML of the new instance.</param>
    public CommentsElement(string outerXml) : base(outerXml)
    {
    }
    #endregion

    /// <summary>
    /// Creates a duplicate of this node.
    /// </summary>
    /// <param name="deep">Indicates if the child nodes need to be cloned.</param>
    /// <returns>The duplicated node.</returns>
    public override XmlNode CloneElement(bool deep)
         => CloneImpl<CommentsElement>(deep);

    /// <summary>
    /// Builds the typed child for a name read from XML. Any other name, or any namespace other than
    /// 22, gives null.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string name)
    {
        if (22 == namespaceId && "authors" == name)
        {
            return new AuthorsElement();
        }
        if (22 == namespaceId && "commentList" == name)
        {
            return new CommentListElement();
        }
        if (22 == namespaceId && "extLst" == name)
        {
            return new ExtensionListElement();
        }
        return null;
    }

    /// <summary>
    /// True when either of the two lowest bits of options is set: 1, 2 or 3 match, while 4 or 8
    /// alone do not.
    /// </summary>
    internal override bool MatchesFlags(Options options)
         => (3 & (int)options) > 0;

    /// <summary>
    /// Loads this element from the specified container.
    /// </summary>
    public void LoadFrom(ElementContainer2 container)
    {
        base.Load(container);
    }

    /// <summary>
    /// Loads this element from the specified container as an entity.
    /// </summary>
    public void LoadFromBase(ElementContainer2 container)
    {
        // Unlike LoadFrom, this goes through LoadEntity with the container cast to Entity.
        base.LoadEntity((Entity)container);
    }

    /// <summary>
    /// Index 0 is the "authors" slot in childNames; CommentList uses 1 and ExtLst uses 2.
    /// </summary>
    public AuthorsElement Authors
    {
        get { return GetElement<AuthorsElement>(0); }
        set { SetElement<AuthorsElement>(0, value); }
    }

    public CommentListElement CommentList
    {
        get { return GetElement<CommentListElement>(1); }
        set { SetElement<CommentListElement>(1, value); }
    }

    public ExtensionListElement ExtLst
    {
        get { return GetElement<ExtensionListElement>(2); }
        set { SetElement<ExtensionListElement>(2, value); }
    }

    internal override byte[] ChildKinds
    {
        get { return childKinds; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override int TypeId
    {
        get { return 11028; }
    }

    public override string ElementName
    {
        get { return "comments"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override Quadrant2 SchemaKind
    {
        get { return Quadrant2.Default; }
    }

    /// <summary>
    /// Reads back through an as cast, so a container of another type gives null rather than an
    /// exception.
    /// </summary>
    public ElementContainer2 Container
    {
        get { return GetContainer() as ElementContainer2; }
        internal set { base.SetContainer(value); }
    }
}
