/// <summary>
/// The ext element (Extents, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Size2DXml : ContainerElement
{
    private static readonly string[] attributeNames = { "cx", "cy" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public Size2DXml()
    {
    }

    public override string ElementName
    {
        get { return "ext"; }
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
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new LongConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Size2DXml>(deep);
    }
}
