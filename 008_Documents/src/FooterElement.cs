/// <summary>
/// The formula2 element (Formula2 of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FooterElement : OpenXmlLeafTextElement
{
    private static readonly string[] attributeNames = { "space" };
    private static readonly byte[] attributeNamespaces = { 1 };

    public FooterElement()
    {
    }

    public FooterElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "formula2"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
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
        return this.CloneElement<FooterElement>(deep);
    }
}
