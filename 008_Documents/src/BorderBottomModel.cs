/// <summary>
/// The borderbottom element (BottomBorder, namespace 28); its accessors carry the
/// converters' names.
/// </summary>
internal class BorderBottomModel : ContainerElement
{
    private static readonly string[] attributeNames = { "type", "width", "shadow" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public BorderBottomModel()
    {
    }

    public override string ElementName
    {
        get { return "borderbottom"; }
    }

    internal override byte NamespaceId
    {
        get { return 28; }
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
                    case 0: return new StringValue();
                    case 1: return new LongConverter();
                    case 2: return new BoolConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BorderBottomModel>(deep);
    }
}
