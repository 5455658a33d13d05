/// <summary>
/// The rot element (Rotation, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RotationNode : ContainerElement
{
    private static readonly string[] attributeNames = { "lat", "lon", "rev" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public RotationNode()
    {
    }

    public override string ElementName
    {
        get { return "rot"; }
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
                    case 0: case 1: case 2: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RotationNode>(deep);
    }

    /// <summary>Sets lat.</summary>
    public void SetLatitude(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets lon.</summary>
    public void SetLongitude(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets rev.</summary>
    public void SetRevolution(IntConverter value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The lat attribute.</summary>
    public IntConverter GetLatitude()
    {
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The lon attribute.</summary>
    public IntConverter GetLongitude()
    {
        return this.Attributes[1] as IntConverter;
    }

    /// <summary>The rev attribute.</summary>
    public IntConverter GetRevolution()
    {
        return this.Attributes[2] as IntConverter;
    }
}
