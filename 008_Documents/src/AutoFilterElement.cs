/// <summary>
/// The autoFilter element (AutoFilter of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class AutoFilterElement : CompositeSchemaElement
{
    /// <summary>
    /// Slot 0 is "ref" in namespace id 0, the unprefixed attribute. The a overloads below read and
    /// write that slot.
    /// </summary>
    private static readonly string[] attributeNames = { "ref" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public AutoFilterElement()
    {
    }

    public AutoFilterElement(params XmlNode[] children)
        : base(children)
    {
    }

    public AutoFilterElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public AutoFilterElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "autoFilter"; }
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
    /// This class overrides CreateAttribute, whereas the leaf-style elements in this group override
    /// CreateChild.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            // A match needs the name and the namespace id to agree at the same index. Only an
            // unprefixed "ref" becomes a StringValue.
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                // Both accepted children are in namespace id 22. "filterColumn" and "sortState"
                // each get a new typed node on every call.
                case "filterColumn": return new FilterColumnElement();
                case "sortState": return new SortStateElement();
            }
        }
        // Unlisted names, and tags from other namespaces, fall back to the base class.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AutoFilterElement>(deep);
    }

    /// <summary>Sets ref.</summary>
    public void a(StringValue value)
    {
        // The overload that takes a parameter is the setter. It replaces slot 0, and null clears
        // ref.
        this.Attributes[0] = value;
    }

    /// <summary>The ref attribute.</summary>
    public StringValue a()
    {
        // The overload with no parameter is the getter. It returns null if slot 0 is empty or
        // holds something other than a StringValue.
        return this.Attributes[0] as StringValue;
    }
}
