/*
 * The custClrLst element of schema 10 with id 10251, a container whose only recognised child is
 * custClr.
 */
using System.Collections.Generic;

internal class CustomColorListNode : CompositeSchemaElement
{

    // constructors
    public CustomColorListNode() : base() { }

    public CustomColorListNode(params XmlNode[] childElements) : base(childElements) { }

    public CustomColorListNode(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    public CustomColorListNode(string outerXml) : base(outerXml) { }


    public override XmlNode CloneNode(bool deep) { return this.TypedClone<CustomColorListNode>(deep); }

    /// <summary>
    /// A custClr in namespace 10 becomes a CustomColorNode, and every other child yields null.
    /// Unlike its sibling classes, this one declares no ChildNameList or ChildTypeCodes table and
    /// no typed child accessor.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
        if (10 == namespaceId && "custClr" == localName)
        {
            return new CustomColorNode();
        }
        return null;
    }

    internal override bool IsAvailable(Options options) { return (3 & (int)options) > 0; }
    internal override int Id() { return 10251; }
    public override string XmlTagName() { return "custClrLst"; }
    internal override byte SchemaId() { return 10; }
}
