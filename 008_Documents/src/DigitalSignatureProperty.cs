/// <summary>
/// The DigSig application property (namespace 3): the signature is its vt:blob child.
/// </summary>
internal class DigitalSignatureProperty : CompositeSchemaElement
{
    /// <summary>
    /// The only expected child is blob in namespace 5, which differs from the element's own id 3.
    /// </summary>
    private static readonly string[] childNames = { "blob" };
    private static readonly byte[] childNamespaces = { 5 };

    public DigitalSignatureProperty()
    {
    }

    public DigitalSignatureProperty(params XmlNode[] children)
        : base(children)
    {
    }

    public DigitalSignatureProperty(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DigitalSignatureProperty(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "DigSig"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    /// <summary>
    /// A BlobValue is built only when the namespace id is 5 and the name is blob. Any other pair,
    /// including blob under a different namespace, is left to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 5)
        {
            switch (localName)
            {
                case "blob": return new BlobValue();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DigitalSignatureProperty>(deep);
    }

    /// <summary>The vt:blob child, or null.</summary>
    public BlobValue Content
    {
        // Returns the first BlobValue child found, so if several blobs are present, this property
        // ignores the later ones.
        get { return this.GetFirstChild<BlobValue>(); }
    }
}
