/// <summary>
/// The clientData element (ClientData, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class ClientDataElement : ContainerElement
{
    private static readonly string[] attributeNames = { "fLocksWithSheet", "fPrintsWithSheet" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public ClientDataElement()
    {
    }

    public override string ElementName
    {
        get { return "clientData"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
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
                    case 0: case 1: return new BoolValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ClientDataElement>(deep);
    }

    /// <summary>The fLocksWithSheet attribute.</summary>
    public BoolValue LockAspect
    {
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The fPrintsWithSheet attribute.</summary>
    public BoolValue LockText
    {
        get { return this.Attributes[1] as BoolValue; }
        set { this.Attributes[1] = value; }
    }
}
