/// <summary>
/// The endCxn element (EndConnection, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EndConnectionElement : ContainerElement
{
    private static readonly string[] attributeNames = { "id", "idx" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public EndConnectionElement()
    {
    }

    public override string ElementName
    {
        get { return "endCxn"; }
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
                    case 0: case 1: return new UIntValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EndConnectionElement>(deep);
    }
}
