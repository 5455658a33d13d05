/*
 * The clrMap element of schema 10 with id 10246. It adds only its identity, tag name and typed
 * cloning to ColorMappingBaseElement, which supplies the twelve colour-role attributes and the
 * extLst child.
 */
using System.Collections.Generic;

internal class ColorMapXml : ColorMappingBaseElement
{

    // constructors
    public ColorMapXml() : base() { }

    public ColorMapXml(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    public ColorMapXml(string outerXml) : base(outerXml) { }

    public ColorMapXml(params XmlNode[] childElements) : base(childElements) { }


    public override XmlNode CloneNode(bool deep) { return this.TypedClone<ColorMapXml>(deep); }

    internal override bool IsAvailable(Options options) { return (3 & (int)options) > 0; }
    internal override int Id() { return 10246; }
    public override string XmlTagName() { return "clrMap"; }
    internal override byte SchemaId() { return 10; }
}
