using System.Collections.Generic;

/// <summary>
/// The is element: the inline rich string of a cell (text, runs and phonetic runs, as RichTextBase
/// builds them).
/// </summary>
internal class InlineStringNode : RichTextBase
{
    public InlineStringNode()
    {
    }

    public InlineStringNode(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public InlineStringNode(string outerXml) : base(outerXml)
    {
    }

    public InlineStringNode(params XmlNode[] childElements) : base(childElements)
    {
    }

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<InlineStringNode>(deep);

    public override string ElementName
    {
        get { return "is"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }
}
