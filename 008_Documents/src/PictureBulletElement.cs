/// <summary>
/// The buBlip element (PictureBullet, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class PictureBulletElement : CompositeSchemaElement
{
    /// <summary>
    /// A single child slot, "blip" in namespace 10. This class overrides no attribute tables and no
    /// CreateAttribute.
    /// </summary>
    private static readonly string[] childNames = { "blip" };
    private static readonly byte[] childNamespaces = { 10 };

    public PictureBulletElement()
    {
    }

    public PictureBulletElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PictureBulletElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PictureBulletElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "buBlip"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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
    /// "blip" in namespace 10 becomes a BlipNode, the same node type PictureBlipFillElement uses
    /// for its own "blip" child. Other names and namespaces go to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "blip": return new BlipNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a PictureBulletElement.
        return this.CloneElement<PictureBulletElement>(deep);
    }
}
