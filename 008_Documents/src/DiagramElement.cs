/// <summary>
/// The diagram element (Diagram, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class DiagramElement : CompositeSchemaElement
{
    /// <summary>
    /// attributeNames and attributeNamespaces are parallel arrays, so position i gives both the
    /// local name and the namespace id of Attributes[i]; every setter and getter below depends on
    /// this order, and only ext carries namespace 26 while the rest carry 0.
    /// </summary>
    private static readonly string[] attributeNames = { "ext", "dgmstyle", "autoformat", "reverse", "autolayout", "dgmscalex", "dgmscaley", "dgmfontsize", "constrainbounds", "dgmbasetextscale" };
    private static readonly byte[] attributeNamespaces = { 26, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// The single child, relationtable, is expected in namespace 27, the same id this element
    /// reports for itself.
    /// </summary>
    private static readonly string[] childNames = { "relationtable" };
    private static readonly byte[] childNamespaces = { 27 };

    public DiagramElement()
    {
    }

    public DiagramElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DiagramElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DiagramElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "diagram"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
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
    /// An attribute matches only when both its local name and its namespace id agree, so ext
    /// arriving with namespace 0 finds no slot here. The matching index then chooses the converter
    /// that will hold the value; for example, dgmscalex is index 5 and gets a LongConverter. Any
    /// unmatched pair is passed to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // The cases are grouped by converter type, not by index: 8 (constrainbounds)
                    // is the only string, 1, 5, 6, 7 and 9 are numeric, and 2 to 4 are boolean,
                    // while 0 takes the ViewMode enum.
                    case 0: return new EnumConverter<ViewMode>();
                    case 8: return new StringValue();
                    case 1: case 5: case 6: case 7: case 9: return new LongConverter();
                    case 2: case 3: case 4: return new BoolConverter2();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Calling CloneElement with the concrete type keeps the copy a DiagramElement, and deep is
        // passed through unchanged.
        return this.CloneElement<DiagramElement>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetMode(EnumConverter<ViewMode> value)
    {
        // Each setter writes the slot whose index equals the attribute's position in
        // attributeNames, here 0 for ext; reordering that array without updating these indexes
        // would make setters write the wrong attributes.
        this.Attributes[0] = value;
    }

    /// <summary>Sets dgmstyle.</summary>
    public void SetTotal(LongConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets autoformat.</summary>
    public void SetActive(BoolConverter2 value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets reverse.</summary>
    public void SetExpired(BoolConverter2 value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets autolayout.</summary>
    public void SetOn(BoolConverter2 value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets dgmscalex.</summary>
    public void SetLength(LongConverter value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets dgmscaley.</summary>
    public void SetWidth(LongConverter value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets dgmfontsize.</summary>
    public void SetOffset(LongConverter value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>Sets constrainbounds.</summary>
    public void SetCaption(StringValue value)
    {
        // constrainbounds is the one attribute typed as StringValue, which matches case 8 in
        // CreateAttribute.
        this.Attributes[8] = value;
    }

    /// <summary>Sets dgmbasetextscale.</summary>
    public void SetSize(LongConverter value)
    {
        this.Attributes[9] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> ModeAttribute()
    {
        // Getters use as, so an empty slot, or one holding a converter of another type, yields
        // null instead of throwing.
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }

    /// <summary>The dgmstyle attribute.</summary>
    public LongConverter TotalAttribute()
    {
        return this.Attributes[1] as LongConverter;
    }

    /// <summary>The autoformat attribute.</summary>
    public BoolConverter2 ActiveAttribute()
    {
        return this.Attributes[2] as BoolConverter2;
    }

    /// <summary>The reverse attribute.</summary>
    public BoolConverter2 ExpiredAttribute()
    {
        return this.Attributes[3] as BoolConverter2;
    }

    /// <summary>The autolayout attribute.</summary>
    public BoolConverter2 OnAttribute()
    {
        return this.Attributes[4] as BoolConverter2;
    }

    /// <summary>The dgmscalex attribute.</summary>
    public LongConverter LengthAttribute()
    {
        return this.Attributes[5] as LongConverter;
    }

    /// <summary>The dgmscaley attribute.</summary>
    public LongConverter WidthAttribute()
    {
        return this.Attributes[6] as LongConverter;
    }

    /// <summary>The dgmfontsize attribute.</summary>
    public LongConverter OffsetAttribute()
    {
        return this.Attributes[7] as LongConverter;
    }

    /// <summary>The constrainbounds attribute.</summary>
    public StringValue CaptionAttribute()
    {
        return this.Attributes[8] as StringValue;
    }

    /// <summary>The dgmbasetextscale attribute.</summary>
    public LongConverter SizeAttribute()
    {
        return this.Attributes[9] as LongConverter;
    }
}
