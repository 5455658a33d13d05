/// <summary>
/// The clippath element (ClipPath, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class ClipPathModel : ContainerElement
{
    private static readonly string[] attributeNames = { "v" };
    private static readonly byte[] attributeNamespaces = { 27 };

    public ClipPathModel()
    {
    }

    public override string ElementName
    {
        get { return "clippath"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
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
        return this.CloneElement<ClipPathModel>(deep);
    }

    /// <summary>Sets v.</summary>
    public void SetText(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The v attribute.</summary>
    public StringValue TextAttribute()
    {
        return this.Attributes[0] as StringValue;
    }
}
