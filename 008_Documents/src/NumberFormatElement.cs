/// <summary>
/// The numFmt element (NumberingFormat, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class NumberFormatElement : ContainerElement
{
    /// <summary>
    /// Two attributes: formatCode in Attributes[0] and sourceLinked in Attributes[1].
    /// </summary>
    private static readonly string[] attributeNames = { "formatCode", "sourceLinked" };
    /// <summary>
    /// Both unqualified, namespace id 0, paired by index with attributeNames.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public NumberFormatElement()
    {
    }

    public override string ElementName
    {
        get { return "numFmt"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        // The index picks the converter: "formatCode" (i = 0) gets a StringValue and
        // "sourceLinked" (i = 1) a BoolValue; the right name in another namespace, e.g.
        // "formatCode" with id 11, does not match and goes to the base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                    case 1: return new BoolValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NumberFormatElement>(deep);
    }

    /// <summary>Sets formatCode.</summary>
    public void a(StringValue value)
    {
        // Writes slot 0, the same slot b() reads.
        this.Attributes[0] = value;
    }

    /// <summary>The formatCode attribute (the reader's letter).</summary>
    public StringValue b()
    {
        // Null when slot 0 is unset or not a StringValue.
        return this.Attributes[0] as StringValue;
    }
}
