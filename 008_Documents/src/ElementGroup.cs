/*
 * Holds an element no schema class maps, keeping the prefix, name and namespace given at
 * construction and its inner markup as one raw string. WriteTo writes the start tag and
 * attributes, then the raw text before whatever the base writes, then the end tag. Setting
 * InnerXml drops all children and replaces the raw text, so the markup is written back as given.
 */
using System.Xml;

/// <summary>
/// An element the schema classes do not know, or the raw content of a leaf element: it keeps its
/// name, its attributes and its inner markup as they were read, and writes them back unchanged.
/// </summary>
internal class ElementGroup : XmlNode
{
    private readonly string prefix;
    private readonly string localName;
    private readonly string namespaceUri;
    /// <summary>
    /// Null until content is read or InnerXml is set; an empty element leaves it null, and the
    /// getter treats null as an empty string.
    /// </summary>
    private string rawInnerXml;

    public ElementGroup()
    {
    }

    public ElementGroup(string prefix, string localName, string namespaceUri)
    {
        this.prefix = prefix;
        this.localName = localName;
        this.namespaceUri = namespaceUri;
    }

    public override string ElementName
    {
        get { return this.localName; }
    }

    internal override string Prefix
    {
        get { return this.prefix; }
    }

    internal override string NamespaceUri
    {
        get { return this.namespaceUri; }
    }

    internal override void ReadXml(XmlReader reader, Toggle4 mode)
    {
        this.ReadAttributes(reader);
        if (reader.IsEmptyElement)
        {
            reader.Skip();
        }
        else
        {
            // ReadInnerXml returns the content as text and leaves the reader after the end tag,
            // just as Skip does for an empty element.
            this.rawInnerXml = reader.ReadInnerXml();
        }
        this.SetReadContext(string.Empty);
    }

    internal override void WriteXml(XmlWriter writer)
    {
        if (this.rawInnerXml != null)
        {
            writer.WriteRaw(this.rawInnerXml);
        }
        base.WriteXml(writer);
    }

    public override string InnerXml
    {
        get
        {
            return (this.rawInnerXml ?? string.Empty) + base.InnerXml;
        }
        set
        {
            this.RemoveAllChildren();
            this.rawInnerXml = value;
        }
    }

    public override void WriteTo(XmlWriter writer)
    {
        writer.WriteStartElement(this.prefix, this.localName, this.namespaceUri);
        this.WriteAttributes(writer);
        this.WriteXml(writer);
        writer.WriteEndElement();
    }

    public override XmlNode CloneNode(bool deep)
    {
        ElementGroup copy = new ElementGroup(this.prefix, this.localName, this.namespaceUri);
        // Extra attributes are carried over even for a shallow copy; only a deep copy takes the
        // raw text and clones of the children.
        foreach (ExtraAttribute attribute in this.ExtraAttributes)
        {
            copy.ExtraAttributes.Add(attribute);
        }
        if (deep)
        {
            copy.rawInnerXml = this.rawInnerXml;
            foreach (XmlNode child in this.ChildNodeArray())
            {
                copy.AppendChild(child.CloneNode(true));
            }
        }
        return copy;
    }
}
