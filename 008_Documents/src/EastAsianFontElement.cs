/// <summary>
/// The ea element (EastAsianFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EastAsianFontElement : ContainerElement
{
    private static readonly string[] attributeNames = { "typeface", "panose", "pitchFamily", "charset" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public EastAsianFontElement()
    {
    }

    public override string ElementName
    {
        get { return "ea"; }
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
                    case 0: case 1: return new StringValue();
                    case 2: case 3: return new SByteConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EastAsianFontElement>(deep);
    }
}
