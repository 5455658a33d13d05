/// <summary>
/// The softEdge element (SoftEdge, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SoftEdgeElement : ContainerElement
{
    /// <summary>
    /// Slot order for attributes: "rad" is index 0, the Attributes slot that both accessors read
    /// and write.
    /// </summary>
    private static readonly string[] attributeNames = { "rad" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public SoftEdgeElement()
    {
    }

    public override string ElementName
    {
        get { return "softEdge"; }
    }

    internal override byte NamespaceId
    {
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
        // Name and namespace id must match at the same index. "rad" with id 0 gives a
        // LongConverter2; any other name, or "rad" under another id, goes to the base class.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new LongConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SoftEdgeElement>(deep);
    }

    /// <summary>Sets rad.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The rad attribute.</summary>
    public LongConverter2 a()
    {
        // Null when the slot is unset or holds something that is not a LongConverter2, since as
        // does not throw.
        return this.Attributes[0] as LongConverter2;
    }
}
