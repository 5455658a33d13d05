/// <summary>
/// The h element (ShapeHandle, namespace 26); its accessors carry the
/// converters' names.
/// </summary>
internal class RowWriter : ContainerElement
{
    private static readonly string[] attributeNames = { "position", "polar", "map", "invx", "invy", "switch", "xrange", "yrange", "radiusrange" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0, 0 };

    public RowWriter()
    {
    }

    public override string ElementName
    {
        get { return "h"; }
    }

    internal override byte NamespaceId
    {
        get { return 26; }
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
                    case 0: case 1: case 2: case 6: case 7: case 8: return new StringValue();
                    case 3: case 4: case 5: return new BoolConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RowWriter>(deep);
    }

    /// <summary>Sets position.</summary>
    public void SetText3(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets polar.</summary>
    public void SetText2(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets map.</summary>
    public void SetText1(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets invx.</summary>
    public void SetFlag1(BoolConverter value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets invy.</summary>
    public void SetFlag2(BoolConverter value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets switch.</summary>
    public void SetFlag3(BoolConverter value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets xrange.</summary>
    public void SetText5(StringValue value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets yrange.</summary>
    public void SetText6(StringValue value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>Sets radiusrange.</summary>
    public void SetText4(StringValue value)
    {
        this.Attributes[8] = value;
    }

    /// <summary>The position attribute.</summary>
    public StringValue GetText3()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The polar attribute.</summary>
    public StringValue GetText2()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The map attribute.</summary>
    public StringValue GetText1()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The invx attribute.</summary>
    public BoolConverter GetFlag1()
    {
        return this.Attributes[3] as BoolConverter;
    }

    /// <summary>The invy attribute.</summary>
    public BoolConverter GetFlag2()
    {
        return this.Attributes[4] as BoolConverter;
    }

    /// <summary>The switch attribute.</summary>
    public BoolConverter GetFlag3()
    {
        return this.Attributes[5] as BoolConverter;
    }

    /// <summary>The xrange attribute.</summary>
    public StringValue GetText5()
    {
        return this.Attributes[6] as StringValue;
    }

    /// <summary>The yrange attribute.</summary>
    public StringValue GetText6()
    {
        return this.Attributes[7] as StringValue;
    }

    /// <summary>The radiusrange attribute.</summary>
    public StringValue GetText4()
    {
        return this.Attributes[8] as StringValue;
    }
}
