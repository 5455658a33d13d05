/// <summary>
/// The srgbClr element (RgbColorModelHex, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class HexColorXml : CompositeSchemaElement
{
    /// <summary>
    /// val is in slot 0 and legacySpreadsheetColorIndex in slot 1. Only slot 0 has accessors below.
    /// </summary>
    private static readonly string[] attributeNames = { "val", "legacySpreadsheetColorIndex" };
    /// <summary>
    /// legacySpreadsheetColorIndex matches only under namespace id 48, and val only under 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 48 };
    /// <summary>
    /// Twenty-eight modifier names, all in namespace 10 per the parallel array below.
    /// </summary>
    private static readonly string[] childNames = { "tint", "shade", "comp", "inv", "gray", "alpha", "alphaOff", "alphaMod", "hue", "hueOff", "hueMod", "sat", "satOff", "satMod", "lum", "lumOff", "lumMod", "red", "redOff", "redMod", "green", "greenOff", "greenMod", "blue", "blueOff", "blueMod", "gamma", "invGamma" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    public HexColorXml()
    {
    }

    public HexColorXml(params XmlNode[] children)
        : base(children)
    {
    }

    public HexColorXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public HexColorXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "srgbClr"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // val is built as a CellFormatElement, and SetVal and GetVal use that same
                    // type.
                    case 0: return new CellFormatElement();
                    // legacySpreadsheetColorIndex, matched under namespace 48, gets an
                    // IntConverter.
                    case 1: return new IntConverter();
                }
            }
        }
        // An unmatched attribute, including "val" under namespace 48, goes to the base.
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            // Only six of the listed modifiers are built here. The rest, such as hue or gamma,
            // reach the base factory.
            switch (localName)
            {
                case "alpha": return new IntNode();
                case "tint": return new NullableIntSink();
                case "shade": return new ShadeNode();
                case "satMod": return new OptionalIntNode();
                case "lumOff": return new IntElementNode();
                case "lumMod": return new IntAttributeNode();
            }
        }
        // Anything outside namespace 10, or a name not in the switch, is handled by the base.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<HexColorXml>(deep);
    }

    /// <summary>Sets val.</summary>
    public void SetVal(CellFormatElement value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public CellFormatElement GetVal()
    {
        // GetVal returns null when slot 0 is empty or holds another type.
        return this.Attributes[0] as CellFormatElement;
    }
}
