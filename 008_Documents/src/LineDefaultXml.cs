/*
 * The lnDef element of schema 10 with type id 10242. It reuses ShapeDefinitionElement's content
 * and reports its identity through the TypeId, LocalName and NamespaceId properties, not through
 * the Id, XmlTagName and SchemaId methods that the composite elements override.
 */
using System.Collections.Generic;

internal class LineDefaultXml : ShapeDefinitionElement
{

    // constructors
    public LineDefaultXml() : base() { }

    public LineDefaultXml(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    public LineDefaultXml(string outerXml) : base(outerXml) { }

    public LineDefaultXml(params XmlNode[] childElements) : base(childElements) { }


    public override XmlNode CloneNode(bool deep) { return this.TypedClone<LineDefaultXml>(deep); }

    internal override bool IsAvailable(Options options) { return (3 & (int)options) > 0; }
    internal override int TypeId { get { return 10242; } }
    public override string LocalName { get { return "lnDef"; } }
    internal override byte NamespaceId { get { return 10; } }
}
