/// <summary>
/// Base of the elements that share the content of HyperlinkSound (namespace 10);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class EmbeddedAudioBaseXml : ContainerElement
{
    /// <summary>
    /// Slots in Attributes follow this order: embed 0, name 1, builtIn 2; embed alone is qualified,
    /// with namespace 19.
    /// </summary>
    private static readonly string[] attributeNames = { "embed", "name", "builtIn" };
    private static readonly byte[] attributeNamespaces = { 19, 0, 0 };

    protected EmbeddedAudioBaseXml()
    {
    }

    /// <summary>
    /// No ElementName is declared, so ElementSchema must find the local name on a derived class, or
    /// Get stores an empty name.
    /// </summary>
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
        // Name and namespace must both match: ("embed", 19) and ("name", 0) give StringValue,
        // ("builtIn", 0) gives BoolValue, and ("embed", 0) reaches the base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new StringValue();
                    case 2: return new BoolValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets embed.</summary>
    public void b(StringValue value)
    {
        // Overloads share letters across slots: b(StringValue) writes embed, but a(StringValue)
        // writes name and a(BoolValue) writes builtIn.
        this.Attributes[0] = value;
    }

    /// <summary>Sets name.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets builtIn.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The embed attribute.</summary>
    public StringValue c()
    {
        // Getters cast with as, so c(), b() and a() return null when embed, name or builtIn is
        // unset or of another type.
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The name attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The builtIn attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[2] as BoolValue;
    }
}
