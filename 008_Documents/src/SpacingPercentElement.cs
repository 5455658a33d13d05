/// <summary>
/// The spcPct element (SpacingPercent, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SpacingPercentElement : ContainerElement
{
    /// <summary>
    /// The arrays run in parallel. val is matched only with namespace id 0, and its position 0 is
    /// the Attributes slot that SetVal and GetVal use.
    /// </summary>
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public SpacingPercentElement()
    {
    }

    public override string ElementName
    {
        get { return "spcPct"; }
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
    /// The loop looks for the attribute whose name and namespace id both match, then switches on
    /// its index. For val (index 0) it returns a new IntConverter; anything unmatched falls back to
    /// the base.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SpacingPercentElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void SetVal(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public IntConverter GetVal()
    {
        // The as cast yields null when the slot is empty or holds another type, so callers must
        // handle null.
        return this.Attributes[0] as IntConverter;
    }
}
