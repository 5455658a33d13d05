/// <summary>
/// The f element (Formula, namespace 26); its accessors carry the
/// converters' names.
/// </summary>
internal class ItemSink : ContainerElement
{
    private static readonly string[] attributeNames = { "eqn" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public ItemSink()
    {
    }

    public override string ElementName
    {
        get { return "f"; }
    }

    internal override byte NamespaceId
    {
        get { return 26; }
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
        return this.CloneElement<ItemSink>(deep);
    }

    /// <summary>Sets eqn.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The eqn attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[0] as StringValue;
    }
}
