/// <summary>
/// The rPh element (PhoneticRun of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class PhoneticRun : CompositeSchemaElement
{
    /// <summary>
    /// "sb" and "eb" pair with namespace 0 by position and occupy attribute slots 0 and 1.
    /// </summary>
    private static readonly string[] attributeNames = { "sb", "eb" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public PhoneticRun()
    {
    }

    public PhoneticRun(params XmlNode[] children)
        : base(children)
    {
    }

    public PhoneticRun(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    /// <summary>
    /// The outerXml string goes to the base unchanged, as the child-node arguments do in the two
    /// constructors above.
    /// </summary>
    public PhoneticRun(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "rPh"; }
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
    /// Cases 0 and 1 are merged, so "sb" and "eb" each get a new UIntValue. A matching name in
    /// another namespace goes to the base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// This class overrides no ChildNames or ChildKinds. Even so, this method builds a
    /// RichTextTextXml for "t" in namespace 22, the element's own namespace. Any other child goes
    /// to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "t": return new RichTextTextXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a PhoneticRun.
        return this.CloneElement<PhoneticRun>(deep);
    }
}
