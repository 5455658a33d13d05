/// <summary>
/// The ink element (Ink, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class InkModel : ContainerElement
{
    private static readonly string[] attributeNames = { "i", "annotation" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public InkModel()
    {
    }

    public override string ElementName
    {
        get { return "ink"; }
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
                    case 1: return new BoolConverter2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<InkModel>(deep);
    }

    /// <summary>Sets i.</summary>
    public void SetText(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets annotation.</summary>
    public void SetFlag(BoolConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The i attribute.</summary>
    public StringValue TextAttribute()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The annotation attribute.</summary>
    public BoolConverter2 FlagAttribute()
    {
        return this.Attributes[1] as BoolConverter2;
    }
}
