/// <summary>
/// Base of the elements that share the content of Data (namespace 11);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class BoolOptionElement : ContainerElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    protected BoolOptionElement()
    {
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
                    case 0: return new BoolValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>Sets val.</summary>
    public void SetValueNode(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public BoolValue GetValueNode()
    {
        return this.Attributes[0] as BoolValue;
    }
}
