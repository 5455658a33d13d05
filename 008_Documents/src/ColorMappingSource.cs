/*
 * The overrideClrMapping element of schema 10 with id 10245, built on ColorMappingBaseElement. It
 * has the same twelve colour-role attributes and extLst child layout as ColorMapXml and differs
 * only in tag name, id and clone type.
 */
using System.Collections.Generic;

internal class ColorMappingSource : ColorMappingBaseElement
{

    // constructors
    public ColorMappingSource() : base() { }

    public ColorMappingSource(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    public ColorMappingSource(string outerXml) : base(outerXml) { }

    public ColorMappingSource(params XmlNode[] childElements) : base(childElements) { }


    public override XmlNode CloneNode(bool deep) { return this.TypedClone<ColorMappingSource>(deep); }

    internal override bool IsAvailable(Options options) { return (3 & (int)options) > 0; }
    internal override int Id() { return 10245; }
    public override string XmlTagName() { return "overrideClrMapping"; }
    internal override byte SchemaId() { return 10; }
}
