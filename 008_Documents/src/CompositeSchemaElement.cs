using System.Collections.Generic;

/// <summary>
/// Base of the elements that hold typed child elements in schema order.
/// </summary>
internal abstract class CompositeSchemaElement : XmlNode
{
    protected CompositeSchemaElement()
    {
    }

    protected CompositeSchemaElement(params XmlNode[] children)
    {
        this.Append(children);
    }

    protected CompositeSchemaElement(IEnumerable<XmlNode> children)
    {
        this.Append(children);
    }

    protected CompositeSchemaElement(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>The composite kind, under the spellings that clash with other facts in XmlNode.</summary>
    [SchemaDefault]
    internal new virtual Quadrant2 Category()
    {
        return this.Schema.Kind;
    }

    [SchemaDefault]
    internal new virtual Quadrant2 Mode
    {
        get { return this.Schema.Kind; }
    }
}
