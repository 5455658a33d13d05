/// <summary>
/// The table element of the 2010 SpreadsheetML extensions (namespace 53): the alternative text
/// of a table.
/// </summary>
internal class X14TableElement : ContainerElement
{
    private static readonly string[] attributeNames = { "altText", "altTextSummary" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public X14TableElement()
    {
    }

    public override string ElementName
    {
        get { return "table"; }
    }

    internal override byte NamespaceId
    {
        get { return 53; }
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
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<X14TableElement>(deep);
    }
}
