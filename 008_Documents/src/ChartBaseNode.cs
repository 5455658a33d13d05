/// <summary>
/// The userShapes element (UserShapesReference, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ChartBaseNode : ChartBase
{
    private static readonly string[] attributeNames = { "id" };
    /// <summary>
    /// Unlike the other attribute tables here, "id" is registered under namespace id 19 rather than
    /// 0, so it matches only when it arrives with id 19.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 19 };

    public ChartBaseNode()
    {
    }

    public override string ElementName
    {
        get { return "userShapes"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    /// <summary>
    /// A match on "id" in namespace 19 yields a new StringValue; an "id" with id 0, or any other
    /// pair, is left to base.CreateChild. ChartSpaceElement creates this class for its "userShapes"
    /// child.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ChartBaseNode>(deep);
    }
}
