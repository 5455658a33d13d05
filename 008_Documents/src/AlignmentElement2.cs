/// <summary>
/// Base of the table column formulas (TableFormulaType of SpreadsheetML, namespace 22): the
/// formula text with its array flag and xml:space.
/// </summary>
internal abstract class AlignmentElement2 : OpenXmlLeafTextElement
{
    private static readonly string[] attributeNames = { "array", "space" };
    private static readonly byte[] attributeNamespaces = { 0, 1 };

    protected AlignmentElement2()
    {
    }

    protected AlignmentElement2(string text)
        : base(text)
    {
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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new BoolValue();
                    case 1: return new EnumConverter<ColumnWidthMode>();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public BoolValue IsEnabled
    {
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }

    public EnumConverter<ColumnWidthMode> Kind
    {
        get { return this.Attributes[1] as EnumConverter<ColumnWidthMode>; }
        set { this.Attributes[1] = value; }
    }
}
