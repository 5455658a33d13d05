/// <summary>
/// The gd element (ShapeGuide, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeGuideNode : ContainerElement
{
    private static readonly string[] attributeNames = { "name", "fmla" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public ShapeGuideNode()
    {
    }

    public override string ElementName
    {
        get { return "gd"; }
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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new StringValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeGuideNode>(deep);
    }

    /// <summary>Sets name.</summary>
    public void SetName(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets fmla.</summary>
    public void SetFormula(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue GetName()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The fmla attribute.</summary>
    public StringValue GetFormula()
    {
        return this.Attributes[1] as StringValue;
    }
}
