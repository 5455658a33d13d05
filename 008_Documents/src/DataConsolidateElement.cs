/// <summary>
/// The dataConsolidate element (DataConsolidate of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class DataConsolidateElement : CompositeSchemaElement
{
    /// <summary>
    /// There are five attributes: function in slot 0, then leftLabels, startLabels, topLabels and
    /// link in slots 1 to 4. The setters and getters below are tied to these indices.
    /// </summary>
    private static readonly string[] attributeNames = { "function", "leftLabels", "startLabels", "topLabels", "link" };
    /// <summary>
    /// All five expect namespace id 0, which CreateAttribute matches together with the name.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0 };

    public DataConsolidateElement()
    {
    }

    public DataConsolidateElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DataConsolidateElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataConsolidateElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dataConsolidate"; }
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

    /// <summary>
    /// function maps to an enum converter over AggregateFunction2, and the four remaining slots are
    /// all BoolValue. For example, ("topLabels", 0) stops the loop at i = 3 and lands in the shared
    /// case for 1 to 4. An unknown name ends the loop and goes to the base method.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<AggregateFunction2>();
                    case 1: case 2: case 3: case 4: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// dataRefs under namespace id 22 becomes a DataReferencesElement; anything else goes to the
    /// base method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "dataRefs": return new DataReferencesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the DataConsolidateElement type; deep is passed on unchanged.
        return this.CloneElement<DataConsolidateElement>(deep);
    }

    /// <summary>Sets function.</summary>
    public void SetFunction(EnumConverter<AggregateFunction2> value)
    {
        // Writes slot 0, the same slot Function reads back.
        this.Attributes[0] = value;
    }

    /// <summary>Sets leftLabels.</summary>
    public void SetLeftLabels(BoolValue value)
    {
        // Each label setter writes only its own slot (1, 2 or 3); nothing ties the three flags to
        // one another.
        this.Attributes[1] = value;
    }

    /// <summary>Sets startLabels.</summary>
    public void SetStartLabels(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets topLabels.</summary>
    public void SetTopLabels(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets link.</summary>
    public void SetLink(BoolValue value)
    {
        // Writes slot 4, which Link reads.
        this.Attributes[4] = value;
    }

    /// <summary>The function attribute.</summary>
    public EnumConverter<AggregateFunction2> Function()
    {
        // Returns null if slot 0 is unset or holds another converter type; the BoolValue getters
        // below behave the same way.
        return this.Attributes[0] as EnumConverter<AggregateFunction2>;
    }

    /// <summary>The leftLabels attribute.</summary>
    public BoolValue LeftLabels()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The startLabels attribute.</summary>
    public BoolValue StartLabels()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The topLabels attribute.</summary>
    public BoolValue TopLabels()
    {
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The link attribute.</summary>
    public BoolValue Link()
    {
        return this.Attributes[4] as BoolValue;
    }
}
