/// <summary>
/// The fileVersion element (FileVersion of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FileVersionElement : CompositeSchemaElement
{
    /// <summary>
    /// Five unnamespaced string attributes. Their order fixes the Attributes slot that each
    /// accessor uses.
    /// </summary>
    private static readonly string[] attributeNames = { "appName", "lastEdited", "lowestEdited", "rupBuild", "codeName" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0 };

    public FileVersionElement()
    {
    }

    public FileVersionElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FileVersionElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FileVersionElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fileVersion"; }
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
    /// Every match yields a StringValue, so version and build values stay text here. A non-zero
    /// namespace id falls through to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: case 2: case 3: case 4: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FileVersionElement>(deep);
    }

    /// <summary>Sets appName.</summary>
    public void a(StringValue value)
    {
        // Setter and getter letters map to different slots. a writes slot 0 while a() reads slot
        // 1, and c writes slot 1 while c() reads slot 4.
        this.Attributes[0] = value;
    }

    /// <summary>Sets lastEdited.</summary>
    public void c(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets lowestEdited.</summary>
    public void d(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets rupBuild.</summary>
    public void e(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets codeName.</summary>
    public void b(StringValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>The appName attribute.</summary>
    public StringValue g()
    {
        // g() reads slot 0 (appName). It returns null when the slot is unset, because of the as
        // cast.
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The lastEdited attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The lowestEdited attribute.</summary>
    public StringValue j()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The rupBuild attribute.</summary>
    public StringValue b()
    {
        // b() reads slot 3 (rupBuild), while the setter b writes slot 4 (codeName).
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The codeName attribute.</summary>
    public StringValue c()
    {
        return this.Attributes[4] as StringValue;
    }
}
