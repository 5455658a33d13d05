/*
 * Holds an element's content as a single child, an ElementGroup built with the element's own
 * prefix, name and namespace. ReadXml fills it from the reader's inner XML, and WriteXml and
 * InnerXml pass through to it. With no child, nothing is written and InnerXml is empty. The
 * InnerXml setter accepts only null or empty, which drops the child.
 */
using System;

internal abstract class ContainerElement : XmlNode {

    private XmlNode child;

    protected ContainerElement() { }

    internal override void ReadXml(System.Xml.XmlReader reader, Toggle4 mode) {

        this.ReadAttributes(reader);

        if (reader.IsEmptyElement) {
            // An empty element creates no child group here.
            reader.Skip();
        } else {
            this.SetChild(new ElementGroup(this.Prefix, this.ElementName, this.NamespaceUri));
            this.GetChild().InnerXml = reader.ReadInnerXml();
        }

        this.SetReadContext(string.Empty);
    }

    public override void Reset() { }

    internal override void WriteXml(System.Xml.XmlWriter writer) {

        if (this.GetChild() != null) {
            this.GetChild().WriteXml(writer);
        }
    }

    public override bool IsNil { get { return false; } }

    public override string InnerXml {
        get {
            if (this.GetChild() != null) {
                return this.GetChild().InnerXml;
            }
            return string.Empty;
        }
        set {
            if (!string.IsNullOrEmpty(value)) {
                throw new InvalidOperationException(Messages.InnerXmlNotSupported);
            }
            this.SetChild(null);
        }
    }

    internal XmlNode GetChild() {

        return child;
    }

    internal void SetChild(XmlNode node) {

        child = node;
    }

    /// <summary>
    /// The attribute value factory of leaf elements; it comes first among the factory spellings.
    /// </summary>
    internal new virtual ChildElement CreateChild(byte namespaceId, string localName) {

        return null;
    }

    internal override ChildElement NewAttributeValue(byte namespaceId, string localName) {

        // A null from CreateChild, which is this class's default, hands the name on to the base
        // factory.
        return this.CreateChild(namespaceId, localName) ?? base.NewAttributeValue(namespaceId, localName);
    }
}
