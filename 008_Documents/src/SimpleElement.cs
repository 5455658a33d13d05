/// <summary>
/// A boolean property element of a font or a run (b, i, strike, condense, extend, outline,
/// shadow): a leaf whose only attribute is val; a missing val means true.
/// </summary>
internal abstract class SimpleElement : ContainerElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    protected SimpleElement()
    {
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
        if (namespaceId == 0 && localName == "val")
        {
            return new BoolValue();
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>The val attribute.</summary>
    public BoolValue a()
    {
        return (BoolValue)this.AttributeSlots()[0];
    }

    public BoolValue Val
    {
        get { return (BoolValue)this.AttributeSlots()[0]; }
        set { this.AttributeSlots()[0] = value; }
    }
}
