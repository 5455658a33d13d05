/// <summary>
/// The tile element (Tile, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class TileNode : ContainerElement
{
    /// <summary>
    /// Six attribute names whose positions are the Attributes slots used by the accessors, tx at 0
    /// through algn at 5.
    /// </summary>
    private static readonly string[] attributeNames = { "tx", "ty", "sx", "sy", "flip", "algn" };
    /// <summary>
    /// All six attributes are unqualified. The array must be as long as attributeNames, because
    /// CreateChild indexes it with the same i.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0 };

    public TileNode()
    {
    }

    public override string ElementName
    {
        get { return "tile"; }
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
                    // tx and ty share LongConverter2, and sx and sy share IntConverter, so two
                    // types cover four slots.
                    case 0: case 1: return new LongConverter2();
                    case 2: case 3: return new IntConverter();
                    // flip and algn each get their own enum converter, over GroupingAxis and
                    // LegendPosition3.
                    case 4: return new EnumConverter<GroupingAxis>();
                    case 5: return new EnumConverter<LegendPosition3>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TileNode>(deep);
    }

    /// <summary>Sets tx.</summary>
    public void b(LongConverter2 value)
    {
        // The setter pairs differ only in name: b(LongConverter2) writes tx in slot 0 and
        // a(LongConverter2) writes ty in slot 1, and the IntConverter pair below does the same
        // with slots 2 and 3.
        this.Attributes[0] = value;
    }

    /// <summary>Sets ty.</summary>
    public void a(LongConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets sx.</summary>
    public void b(IntConverter value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets sy.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets flip.</summary>
    public void a(EnumConverter<GroupingAxis> value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets algn.</summary>
    public void a(EnumConverter<LegendPosition3> value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>The tx attribute.</summary>
    public LongConverter2 n()
    {
        // Reads slot 0; the result is null if the slot holds anything other than a LongConverter2.
        return this.Attributes[0] as LongConverter2;
    }

    /// <summary>The ty attribute.</summary>
    public LongConverter2 c()
    {
        return this.Attributes[1] as LongConverter2;
    }

    /// <summary>The sx attribute.</summary>
    public IntConverter g()
    {
        return this.Attributes[2] as IntConverter;
    }

    /// <summary>The sy attribute.</summary>
    public IntConverter j()
    {
        return this.Attributes[3] as IntConverter;
    }

    /// <summary>The flip attribute.</summary>
    public EnumConverter<GroupingAxis> b()
    {
        // The parameterless b and a read the enum slots 4 and 5, while the same names with a
        // parameter are setters.
        return this.Attributes[4] as EnumConverter<GroupingAxis>;
    }

    /// <summary>The algn attribute.</summary>
    public EnumConverter<LegendPosition3> a()
    {
        return this.Attributes[5] as EnumConverter<LegendPosition3>;
    }
}
