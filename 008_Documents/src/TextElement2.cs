/// <summary>
/// The legacyDrawingHF element (LegacyDrawingHeaderFooter, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class TextElement2 : ChartBase
{
    private static readonly string[] attributeNames = { "id" };
    private static readonly byte[] attributeNamespaces = { 19 };

    public TextElement2()
    {
    }

    public override string ElementName
    {
        get { return "legacyDrawingHF"; }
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
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TextElement2>(deep);
    }
}
