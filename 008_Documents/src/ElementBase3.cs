using System.Collections.Generic;

/// <summary>
/// Base of the root elements of package parts.
/// </summary>
internal abstract class ElementBase3 : CompositeSchemaElement
{
    protected ElementBase3()
    {
    }

    protected ElementBase3(params XmlNode[] children)
        : base(children)
    {
    }

    protected ElementBase3(IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected ElementBase3(string outerXml)
        : base(outerXml)
    {
    }
}
