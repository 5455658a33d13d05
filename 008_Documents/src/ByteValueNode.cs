/// <summary>
/// The size element (Size, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ByteValueNode : ContainerElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public ByteValueNode()
    {
    }

    public override string ElementName
    {
        get { return "size"; }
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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new ByteValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ByteValueNode>(deep);
    }

    /// <summary>Sets val.</summary>
    public void a(ByteValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public ByteValue a()
    {
        return this.Attributes[0] as ByteValue;
    }
}
