/// <summary>
/// The chart element (ChartReference, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DataElement : ChartBase
{
    /// <summary>
    /// One attribute, id, in slot 0, read and written through the Id property.
    /// </summary>
    private static readonly string[] attributeNames = { "id" };
    /// <summary>
    /// Unlike the zero ids used elsewhere here, id is registered with namespace id 19. CreateChild
    /// therefore matches it only when the caller passes 19; ("id", 0) goes to the base method.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 19 };

    public DataElement()
    {
    }

    public override string ElementName
    {
        get { return "chart"; }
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

    /// <summary>
    /// The attribute is resolved through CreateChild. A match at i = 0 yields a StringValue.
    /// </summary>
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
        // The copy keeps the DataElement type; deep is passed on unchanged.
        return this.CloneElement<DataElement>(deep);
    }

    /// <summary>The id attribute.</summary>
    public StringValue Id
    {
        // Returns null when id is unset or slot 0 holds another type.
        get { return this.Attributes[0] as StringValue; }
        set { this.Attributes[0] = value; }
    }
}
