/// <summary>
/// The buChar element (CharacterBullet, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class CharacterBulletElement : ContainerElement
{
    /// <summary>
    /// The single attribute "char" sits at index 0 in both arrays, and CreateChild and the
    /// accessors rely on that index.
    /// </summary>
    private static readonly string[] attributeNames = { "char" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public CharacterBulletElement()
    {
    }

    public override string ElementName
    {
        get { return "buChar"; }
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

    /// <summary>
    /// The attribute tables are searched here, in CreateChild. A match on "char" with namespace id
    /// 0 returns a new StringValue. Anything else, including "char" under a nonzero id, falls to
    /// base.CreateChild.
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
        return this.CloneElement<CharacterBulletElement>(deep);
    }

    /// <summary>Sets char.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The char attribute.</summary>
    public StringValue a()
    {
        // Returns null when slot 0 is unset or holds a type other than StringValue.
        return this.Attributes[0] as StringValue;
    }
}
