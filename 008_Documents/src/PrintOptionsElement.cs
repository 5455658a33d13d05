/// <summary>
/// The printOptions element (PrintOptions of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class PrintOptionsElement : CompositeSchemaElement
{
    /// <summary>
    /// Five attributes, all in namespace id 0. The position in this array is the Attributes index
    /// the accessors below use, so horizontalCentered is 0 and gridLinesSet is 4.
    /// </summary>
    private static readonly string[] attributeNames = { "horizontalCentered", "verticalCentered", "headings", "gridLines", "gridLinesSet" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0 };

    public PrintOptionsElement()
    {
    }

    public PrintOptionsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PrintOptionsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PrintOptionsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "printOptions"; }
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

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        // Every name maps to BoolValue, so the switch only filters by index. A name added to
        // attributeNames without a case would match, skip the switch and end in
        // base.CreateAttribute. For example, ("gridLines", 0) is index 3 and gets a BoolValue,
        // while ("gridLines", 22) goes to the base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: case 2: case 3: case 4: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PrintOptionsElement>(deep);
    }

    /// <summary>Sets horizontalCentered.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets verticalCentered.</summary>
    public void c(BoolValue value)
    {
        // Go by index, not by letter: a setter and a getter with the same letter do not always
        // touch the same slot. c(value) writes index 1, verticalCentered, but c() reads index 2.
        // Only a and b pair up on one index.
        this.Attributes[1] = value;
    }

    /// <summary>Sets headings.</summary>
    public void e(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets gridLines.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets gridLinesSet.</summary>
    public void d(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>The horizontalCentered attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The verticalCentered attribute.</summary>
    public BoolValue j()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The headings attribute.</summary>
    public BoolValue c()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The gridLines attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The gridLinesSet attribute.</summary>
    public BoolValue g()
    {
        // Every getter here uses as, so each returns null when its slot is empty or holds
        // something other than a BoolValue.
        return this.Attributes[4] as BoolValue;
    }
}
