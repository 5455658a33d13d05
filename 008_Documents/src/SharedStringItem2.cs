/// <summary>
/// The s element (CharacterValue of SpreadsheetML, namespace 22): a string entry v.
/// </summary>
internal class SharedStringItem2 : ContainerElement
{
    private static readonly string[] attributeNames = { "v" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public SharedStringItem2()
    {
    }

    public override string ElementName
    {
        get { return "s"; }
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
        return this.CloneElement<SharedStringItem2>(deep);
    }
}
