/// <summary>
/// The explosion element (Explosion, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ExplosionElement : ContainerElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public ExplosionElement()
    {
    }

    public override string ElementName
    {
        get { return "explosion"; }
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
        return this.CloneElement<ExplosionElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void SetVal(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public UIntValue Val()
    {
        return this.Attributes[0] as UIntValue;
    }
}
