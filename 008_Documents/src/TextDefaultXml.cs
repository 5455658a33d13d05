/*
 * The txDef element of schema 10 with type id 10243. Like LineDefaultXml, it takes its content
 * from ShapeDefinitionElement and gives its identity through the TypeId, LocalName and NamespaceId
 * properties instead of method overrides.
 */
using System.Collections.Generic;

internal class TextDefaultXml : ShapeDefinitionElement
{

    // constructors
    public TextDefaultXml() : base() { }

    public TextDefaultXml(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    public TextDefaultXml(string outerXml) : base(outerXml) { }

    public TextDefaultXml(params XmlNode[] childElements) : base(childElements) { }


    public override XmlNode CloneNode(bool deep) { return this.TypedClone<TextDefaultXml>(deep); }

    internal override bool IsAvailable(Options options) { return (3 & (int)options) > 0; }
    internal override int TypeId { get { return 10243; } }
    public override string LocalName { get { return "txDef"; } }
    internal override byte NamespaceId { get { return 10; } }
}
