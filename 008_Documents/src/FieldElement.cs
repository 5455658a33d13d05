/// <summary>
/// The OLEObject element (OleObject, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class FieldElement : CompositeSchemaElement
{
    /// <summary>
    /// Attribute names and namespace ids are parallel arrays. Position i in one pairs with position
    /// i in the other, and the same i is the Attributes slot the accessors below use. Only id
    /// carries namespace 19; the others have 0.
    /// </summary>
    private static readonly string[] attributeNames = { "Type", "ProgID", "ShapeID", "DrawAspect", "ObjectID", "id", "UpdateMode" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 19, 0 };
    /// <summary>
    /// Child names, all in namespace 27, listed in parallel with their namespace ids.
    /// CreateNamespacedChild builds a typed node for each of them.
    /// </summary>
    private static readonly string[] childNames = { "LinkType", "LockedField", "FieldCodes" };
    private static readonly byte[] childNamespaces = { 27, 27, 27 };

    public FieldElement()
    {
    }

    public FieldElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FieldElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FieldElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "OLEObject"; }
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
    /// Scans the table for an entry that matches both local name and namespace id, then picks the
    /// converter by that entry's index. Type, DrawAspect and UpdateMode get enum converters, and
    /// the other four get plain strings. An unmatched pair, such as id with namespace 0 instead of
    /// 19, falls through to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<OleLinkType>();
                    case 1: case 2: case 4: case 5: return new StringValue();
                    case 3: return new EnumConverter<ContentKind>();
                    case 6: return new EnumConverter<RecalcTrigger>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only namespace 27 is recognised, and the string switch is case-sensitive. A linktype, or a
    /// LinkType in another namespace, goes to the base class instead of getting a typed node.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 27)
        {
            switch (localName)
            {
                case "LinkType": return new LinkTypeElement();
                case "LockedField": return new LockedFieldElement();
                case "FieldCodes": return new FieldCodesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FieldElement>(deep);
    }

    /// <summary>Sets Type.</summary>
    public void SetPriority(EnumConverter<OleLinkType> value)
    {
        // Each setter overwrites one fixed slot. The slot index, not the method name, ties the
        // setter to its attribute.
        this.Attributes[0] = value;
    }

    /// <summary>Sets ProgID.</summary>
    public void SetReference(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets ShapeID.</summary>
    public void SetNotes(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets DrawAspect.</summary>
    public void SetStatus(EnumConverter<ContentKind> value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets ObjectID.</summary>
    public void SetDescription(StringValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets id.</summary>
    public void SetTitle(StringValue value)
    {
        // Slot 5 is id in namespace 19, so this writes the namespaced id, not an unprefixed one.
        this.Attributes[5] = value;
    }

    /// <summary>Sets UpdateMode.</summary>
    public void SetResult(EnumConverter<RecalcTrigger> value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>The Type attribute.</summary>
    public EnumConverter<OleLinkType> PriorityAttribute()
    {
        // The as cast gives null when the slot is empty or holds another type, so callers must
        // check for null.
        return this.Attributes[0] as EnumConverter<OleLinkType>;
    }

    /// <summary>The ProgID attribute.</summary>
    public StringValue ReferenceAttribute()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The ShapeID attribute.</summary>
    public StringValue NotesAttribute()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The DrawAspect attribute.</summary>
    public EnumConverter<ContentKind> StatusAttribute()
    {
        return this.Attributes[3] as EnumConverter<ContentKind>;
    }

    /// <summary>The ObjectID attribute.</summary>
    public StringValue DescriptionAttribute()
    {
        return this.Attributes[4] as StringValue;
    }

    /// <summary>The id attribute.</summary>
    public StringValue TitleAttribute()
    {
        return this.Attributes[5] as StringValue;
    }

    /// <summary>The UpdateMode attribute.</summary>
    public EnumConverter<RecalcTrigger> ResultAttribute()
    {
        return this.Attributes[6] as EnumConverter<RecalcTrigger>;
    }
}
