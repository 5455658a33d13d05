/// <summary>
/// The fileRecoveryPr element (FileRecoveryProperties of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FileRecoveryPropertiesElement : CompositeSchemaElement
{
    /// <summary>
    /// All four attributes are unnamespaced booleans. Position in this array is the Attributes slot
    /// the accessors use.
    /// </summary>
    private static readonly string[] attributeNames = { "autoRecover", "crashSave", "dataExtractLoad", "repairLoad" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public FileRecoveryPropertiesElement()
    {
    }

    public FileRecoveryPropertiesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FileRecoveryPropertiesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FileRecoveryPropertiesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fileRecoveryPr"; }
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
    /// Any matched index yields a BoolValue. A name with a non-zero namespace id falls through to
    /// the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: case 2: case 3: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FileRecoveryPropertiesElement>(deep);
    }

    /// <summary>Sets autoRecover.</summary>
    public void b(BoolValue value)
    {
        // Setter and getter letters do not pair up by slot. b writes slot 0 (autoRecover), while
        // b() reads slot 1 (crashSave), so choose by slot, not by letter.
        this.Attributes[0] = value;
    }

    /// <summary>Sets crashSave.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets dataExtractLoad.</summary>
    public void a(BoolValue value)
    {
        // a writes slot 2 (dataExtractLoad), while a() reads slot 0 (autoRecover).
        this.Attributes[2] = value;
    }

    /// <summary>Sets repairLoad.</summary>
    public void d(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The autoRecover attribute.</summary>
    public BoolValue a()
    {
        // The as cast gives null for an empty slot.
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The crashSave attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The dataExtractLoad attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The repairLoad attribute.</summary>
    public BoolValue c()
    {
        // c() reads slot 3 (repairLoad), while the setter c writes slot 1 (crashSave).
        return this.Attributes[3] as BoolValue;
    }
}
