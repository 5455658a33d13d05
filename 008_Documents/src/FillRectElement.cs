/// <summary>
/// The fillRect element (FillRectangle, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FillRectElement : ContainerElement
{
    private static readonly string[] attributeNames = { "l", "t", "r", "b" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public FillRectElement()
    {
    }

    public override string ElementName
    {
        get { return "fillRect"; }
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
                    case 0: case 1: case 2: case 3: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FillRectElement>(deep);
    }
}
