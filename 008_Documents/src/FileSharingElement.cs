/// <summary>
/// The fileSharing element (FileSharing of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FileSharingElement : CompositeSchemaElement
{
    /// <summary>
    /// Seven unnamespaced attributes. CreateAttribute picks a value type by position, and the
    /// setters below are overloads told apart by that type and by their letter.
    /// </summary>
    private static readonly string[] attributeNames = { "readOnlyRecommended", "userName", "reservationPassword", "algorithmName", "hashValue", "saltValue", "spinCount" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0 };

    public FileSharingElement()
    {
    }

    public FileSharingElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FileSharingElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FileSharingElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fileSharing"; }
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
    /// The index selects the value type: 0 boolean, 1 and 3 string, 2 CellFormatElement, 4 and 5
    /// Base64Value, 6 UIntValue. So spinCount parses as an unsigned integer, and hash and salt as
    /// Base64.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new BoolValue();
                    case 1: case 3: return new StringValue();
                    case 2: return new CellFormatElement();
                    case 4: case 5: return new Base64Value();
                    case 6: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FileSharingElement>(deep);
    }

    /// <summary>Sets readOnlyRecommended.</summary>
    public void a(BoolValue value)
    {
        // The overloads named a cover slots 0, 1, 2, 5 and 6, and those named b cover 3 and 4. The
        // argument type picks the overload, so a(StringValue) writes userName while b(StringValue)
        // writes algorithmName.
        this.Attributes[0] = value;
    }

    /// <summary>Sets userName.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets reservationPassword (hex).</summary>
    public void a(CellFormatElement value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets algorithmName.</summary>
    public void b(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets hashValue.</summary>
    public void b(Base64Value value)
    {
        // hashValue (slot 4) is set by b and saltValue (slot 5) by a, and both take Base64Value,
        // so swapping the letters swaps hash and salt.
        this.Attributes[4] = value;
    }

    /// <summary>Sets saltValue.</summary>
    public void a(Base64Value value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets spinCount.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>The readOnlyRecommended attribute.</summary>
    public BoolValue n()
    {
        // The as cast returns null when the slot is empty or holds another type.
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The userName attribute.</summary>
    public StringValue c()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The reservationPassword attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The algorithmName attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The hashValue attribute.</summary>
    public Base64Value o()
    {
        return this.Attributes[4] as Base64Value;
    }

    /// <summary>The saltValue attribute.</summary>
    public Base64Value b()
    {
        return this.Attributes[5] as Base64Value;
    }

    /// <summary>The spinCount attribute.</summary>
    public UIntValue j()
    {
        // spinCount comes back as UIntValue, the type CreateAttribute builds for slot 6.
        return this.Attributes[6] as UIntValue;
    }
}
