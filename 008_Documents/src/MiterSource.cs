/// <summary>
/// The miter element (Miter, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class MiterSource : ContainerElement
{
    /// <summary>
    /// "lim" is the only attribute and is stored in Attributes[0].
    /// </summary>
    private static readonly string[] attributeNames = { "lim" };
    /// <summary>
    /// Matching namespace id for "lim"; this array must stay as long as attributeNames.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0 };

    public MiterSource()
    {
    }

    public override string ElementName
    {
        get { return "miter"; }
    }

    internal override byte NamespaceId
    {
        // Id 10, which NamespaceTable maps to the DrawingML main URI, unlike the chart elements
        // that use 11.
        get { return 10; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        // Finds the table slot of the attribute being read: "lim" in namespace 0 maps to index 0
        // and so to an IntConverter, and anything else is handed to the base class.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MiterSource>(deep);
    }

    /// <summary>Sets lim.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The lim attribute.</summary>
    public IntConverter a()
    {
        // Null when the slot is unset or holds another converter type.
        return this.Attributes[0] as IntConverter;
    }
}
