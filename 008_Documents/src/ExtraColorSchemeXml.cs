/*
 * Models the extraClrScheme element of schema 10 as two ordered children, a clrScheme followed by
 * a clrMap. CreateChild turns those two names into ColorSchemeElement and ColorMapXml nodes.
 * ColorScheme and ColorMapping then read and write them at their positions in childNames.
 */
using System.Collections.Generic;

internal class ExtraColorSchemeXml : CompositeSchemaElement
{

    // constructors
    public ExtraColorSchemeXml() : base() { }

    public ExtraColorSchemeXml(params XmlNode[] childElements) : base(childElements) { }

    public ExtraColorSchemeXml(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    public ExtraColorSchemeXml(string outerXml) : base(outerXml) { }


    public override XmlNode CloneNode(bool deep) { return this.TypedClone<ExtraColorSchemeXml>(deep); }

    /// <summary>
    /// Only these two names in namespace 10 are recognised. Any other child, or either name in
    /// another namespace, returns null.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
        if (10 == namespaceId)
        {
            if ("clrScheme" == localName) { return new ColorSchemeElement(); }
            if ("clrMap" == localName) { return new ColorMapXml(); }
        }
        return null;
    }

    /// <summary>
    /// Index 1 is clrMap's position in childNames, after clrScheme at 0. Reordering the table would
    /// require changing both accessors.
    /// </summary>
    public ColorMapXml ColorMapping() { return this.a<ColorMapXml>(1); }
    public void ColorMapping(ColorMapXml value) { this.a<ColorMapXml>(1, value); }

    public ColorSchemeElement ColorScheme() { return this.a<ColorSchemeElement>(0); }
    public void ColorScheme(ColorSchemeElement value) { this.a<ColorSchemeElement>(0, value); }


    internal override byte[] ChildTypeCodes() { return childKinds; }
    private static readonly byte[] childKinds = new byte[] {
        10,
        10
    };


    internal override string[] ChildNameList() { return childNames; }
    private static readonly string[] childNames = new string[] {
        "clrScheme",
        "clrMap"
    };

    /// <summary>
    /// Uses the same two-low-bit test as the sibling elements: options 1 or 3 pass, while 0 or 4
    /// fail.
    /// </summary>
    internal override bool IsAvailable(Options options) { return (3 & (int)options) > 0; }
    internal override int Id() { return 10247; }
    public override string XmlTagName() { return "extraClrScheme"; }
    internal override byte SchemaId() { return 10; }


    internal override Quadrant2 Category() { return Quadrant2.Default; }
}
