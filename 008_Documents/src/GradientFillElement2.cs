/// <summary>
/// The gradientFill element (GradientFill of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class GradientFillElement2 : CompositeSchemaElement
{
    /// <summary>
    /// Six attributes, all with namespace id 0. Each name's index is its Attributes slot; for
    /// example, top is index 4.
    /// </summary>
    private static readonly string[] attributeNames = { "type", "degree", "left", "right", "top", "bottom" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0 };

    public GradientFillElement2()
    {
    }

    public GradientFillElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public GradientFillElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GradientFillElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "gradientFill"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<InterpolationKind>();
                    // degree, left, right, top and bottom (indexes 1 to 5) all get a DoubleValue2,
                    // so only the slot separates them; type at index 0 is the only enum.
                    case 1: case 2: case 3: case 4: case 5: return new DoubleValue2();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // A stop child in namespace 22 becomes a GradientStopElement; everything else is left to
        // the base class.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "stop": return new GradientStopElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<GradientFillElement2>(deep);
    }

    /// <summary>Sets degree.</summary>
    public void e(DoubleValue2 value)
    {
        // Setter letters do not follow slot order: e writes degree (1), b left (2), c right (3), a
        // top (4) and d bottom (5). A value passed to the wrong letter lands in another attribute,
        // with no error.
        this.Attributes[1] = value;
    }

    /// <summary>Sets left.</summary>
    public void b(DoubleValue2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets right.</summary>
    public void c(DoubleValue2 value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets top.</summary>
    public void a(DoubleValue2 value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets bottom.</summary>
    public void d(DoubleValue2 value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<InterpolationKind> a()
    {
        // Getters use a different lettering: a reads type (0), j degree (1), n left (2), g right
        // (3), b top (4) and c bottom (5).
        return this.Attributes[0] as EnumConverter<InterpolationKind>;
    }

    /// <summary>Sets type.</summary>
    public void a(EnumConverter<InterpolationKind> value)
    {
        // a has three overloads. With no argument it reads type. With an
        // EnumConverter<InterpolationKind> it writes slot 0, and with a DoubleValue2 it writes top
        // in slot 4, so the argument's static type decides the slot.
        this.Attributes[0] = value;
    }

    /// <summary>The degree attribute.</summary>
    public DoubleValue2 j()
    {
        return this.Attributes[1] as DoubleValue2;
    }

    /// <summary>The left attribute.</summary>
    public DoubleValue2 n()
    {
        return this.Attributes[2] as DoubleValue2;
    }

    /// <summary>The right attribute.</summary>
    public DoubleValue2 g()
    {
        return this.Attributes[3] as DoubleValue2;
    }

    /// <summary>The top attribute.</summary>
    public DoubleValue2 b()
    {
        return this.Attributes[4] as DoubleValue2;
    }

    /// <summary>The bottom attribute.</summary>
    public DoubleValue2 c()
    {
        // Returns null when bottom is unset or its slot holds a type other than DoubleValue2.
        return this.Attributes[5] as DoubleValue2;
    }
}
