/// <summary>
/// The scene3d element (Scene3DType, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Scene3DNode : CompositeSchemaElement
{
    private static readonly string[] childNames = { "camera", "lightRig", "backdrop", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public Scene3DNode()
    {
    }

    public Scene3DNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Scene3DNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Scene3DNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "scene3d"; }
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "camera": return new CameraNode();
                case "lightRig": return new LightRigNode();
                case "backdrop": return new BackdropNode();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Scene3DNode>(deep);
    }
}
