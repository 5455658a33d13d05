/// <summary>
/// The font element (SupplementalFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SupplementalFontElement : ContainerElement
{
    private static readonly string[] attributeNames = { "script", "typeface" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public SupplementalFontElement()
    {
    }

    public override string ElementName
    {
        get { return "font"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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
        return this.CloneElement<SupplementalFontElement>(deep);
    }

    /// <summary>Sets script.</summary>
    public void b(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets typeface.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The script attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The typeface attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[1] as StringValue;
    }
}
