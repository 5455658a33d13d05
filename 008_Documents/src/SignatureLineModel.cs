/// <summary>
/// The signatureline element (SignatureLine, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class SignatureLineModel : ContainerElement
{
    /// <summary>
    /// Entry i here and in attributeNamespaces describe one attribute, and i is also the Attributes
    /// slot its setter and getter use. The switch in CreateChild groups indices by converter type,
    /// so adding or moving a name means editing all three places.
    /// </summary>
    private static readonly string[] attributeNames = { "ext", "issignatureline", "id", "provid", "signinginstructionsset", "allowcomments", "showsigndate", "suggestedsigner", "suggestedsigner2", "suggestedsigneremail", "signinginstructions", "addlxml", "sigprovurl" };
    /// <summary>
    /// Index 0 ("ext") needs namespace 26, and indices 7 to 9 need 27, the element's own namespace;
    /// every other name matches only unqualified.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 26, 0, 0, 0, 0, 0, 0, 27, 27, 27, 0, 0, 0 };

    /// <summary>
    /// Only a parameterless constructor is declared, unlike SheetsElement, which also accepts
    /// children or outer XML.
    /// </summary>
    public SignatureLineModel()
    {
    }

    public override string ElementName
    {
        get { return "signatureline"; }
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

    /// <summary>
    /// Converter lookup goes through CreateChild here, while SheetsElement overrides
    /// CreateAttribute; the linear name-and-namespace scan is the same.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            // A name alone is not enough: "suggestedsigner" matches i = 7 only with namespace 27,
            // and "ext" without namespace 26 finds no entry.
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                // Example: "allowcomments" in namespace 0 stops at i = 5 and gets a
                // BoolConverter2, while "sigprovurl" stops at i = 12 and gets a StringValue.
                switch (i)
                {
                    case 0: return new EnumConverter<ViewMode>();
                    case 1: case 4: case 5: case 6: return new BoolConverter2();
                    case 2: case 3: case 7: case 8: case 9: case 10: case 11: case 12: return new StringValue();
                }
            }
        }
        // Any pair not in the table, including a known name in the wrong namespace, is left to the
        // base class.
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a SignatureLineModel.
        return this.CloneElement<SignatureLineModel>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetMode(EnumConverter<ViewMode> value)
    {
        // Each setter writes one fixed slot in table order, and its parameter type matches the
        // cast in the paired getter, so ModeAttribute reads back what SetMode stored.
        this.Attributes[0] = value;
    }

    /// <summary>Sets issignatureline.</summary>
    public void SetVisible(BoolConverter2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets id.</summary>
    public void SetLabel(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets provid.</summary>
    public void SetDescription(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets signinginstructionsset.</summary>
    public void SetDefault(BoolConverter2 value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets allowcomments.</summary>
    public void SetEnabled(BoolConverter2 value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets showsigndate.</summary>
    public void SetLocked(BoolConverter2 value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets suggestedsigner.</summary>
    public void SetOwner(StringValue value)
    {
        // Slots 7 to 9 hold the namespace-27 names, and CreateChild matches those names only when
        // they come in that namespace.
        this.Attributes[7] = value;
    }

    /// <summary>Sets suggestedsigner2.</summary>
    public void SetSource(StringValue value)
    {
        this.Attributes[8] = value;
    }

    /// <summary>Sets suggestedsigneremail.</summary>
    public void SetTarget(StringValue value)
    {
        this.Attributes[9] = value;
    }

    /// <summary>Sets signinginstructions.</summary>
    public void SetTag(StringValue value)
    {
        this.Attributes[10] = value;
    }

    /// <summary>Sets addlxml.</summary>
    public void SetTitle(StringValue value)
    {
        this.Attributes[11] = value;
    }

    /// <summary>Sets sigprovurl.</summary>
    public void SetPath(StringValue value)
    {
        this.Attributes[12] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> ModeAttribute()
    {
        // The as cast returns null when the slot is empty or holds a different converter, for
        // instance a StringValue stored at slot 0.
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }

    /// <summary>The issignatureline attribute.</summary>
    public BoolConverter2 VisibleAttribute()
    {
        return this.Attributes[1] as BoolConverter2;
    }

    /// <summary>The id attribute.</summary>
    public StringValue LabelAttribute()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The provid attribute.</summary>
    public StringValue DescriptionAttribute()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The signinginstructionsset attribute.</summary>
    public BoolConverter2 DefaultAttribute()
    {
        return this.Attributes[4] as BoolConverter2;
    }

    /// <summary>The allowcomments attribute.</summary>
    public BoolConverter2 EnabledAttribute()
    {
        return this.Attributes[5] as BoolConverter2;
    }

    /// <summary>The showsigndate attribute.</summary>
    public BoolConverter2 LockedAttribute()
    {
        return this.Attributes[6] as BoolConverter2;
    }

    /// <summary>The suggestedsigner attribute.</summary>
    public StringValue OwnerAttribute()
    {
        return this.Attributes[7] as StringValue;
    }

    /// <summary>The suggestedsigner2 attribute.</summary>
    public StringValue SourceAttribute()
    {
        return this.Attributes[8] as StringValue;
    }

    /// <summary>The suggestedsigneremail attribute.</summary>
    public StringValue TargetAttribute()
    {
        return this.Attributes[9] as StringValue;
    }

    /// <summary>The signinginstructions attribute.</summary>
    public StringValue TagAttribute()
    {
        return this.Attributes[10] as StringValue;
    }

    /// <summary>The addlxml attribute.</summary>
    public StringValue TitleAttribute()
    {
        return this.Attributes[11] as StringValue;
    }

    /// <summary>The sigprovurl attribute.</summary>
    public StringValue PathAttribute()
    {
        return this.Attributes[12] as StringValue;
    }
}
