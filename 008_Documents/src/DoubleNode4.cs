/// <summary>
/// The h element (Height, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DoubleNode4 : ContainerElement
{
    /// <summary>
    /// Kept in step with attributeNamespaces by index. Adding a name without a matching namespace
    /// byte would break the pairing CreateChild relies on.
    /// </summary>
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public DoubleNode4()
    {
    }

    public override string ElementName
    {
        get { return "h"; }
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
    /// Index 0 is the only case, so the only result built here is a DoubleValue2 for ("val", 0).
    /// For example, ("h", 11) misses and the base handles it.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new DoubleValue2();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DoubleNode4>(deep);
    }

    /// <summary>Sets val.</summary>
    public void a(DoubleValue2 value)
    {
        // Writes slot 0, which holds val.
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public DoubleValue2 a()
    {
        // Returns null through the as cast if the slot is not a DoubleValue2.
        return this.Attributes[0] as DoubleValue2;
    }
}
