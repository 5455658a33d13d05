/// <summary>
/// The x element (FieldItem of SpreadsheetML, namespace 22): a shared-item index v.
/// </summary>
internal class PointElement : ContainerElement
{
    private static readonly string[] attributeNames = { "v" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public PointElement()
    {
    }

    public override string ElementName
    {
        get { return "x"; }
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
                    case 0: return new UIntValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PointElement>(deep);
    }
}
