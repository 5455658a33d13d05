/// <summary>
/// The ext element (Extent, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class ExtentElement : ContainerElement
{
    private static readonly string[] attributeNames = { "cx", "cy" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public ExtentElement()
    {
    }

    public override string ElementName
    {
        get { return "ext"; }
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
                    case 0: case 1: return new LongConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ExtentElement>(deep);
    }

    /// <summary>The cx attribute.</summary>
    public LongConverter2 Cx
    {
        get { return this.Attributes[0] as LongConverter2; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The cy attribute.</summary>
    public LongConverter2 Cy
    {
        get { return this.Attributes[1] as LongConverter2; }
        set { this.Attributes[1] = value; }
    }
}
