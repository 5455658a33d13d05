using System.Collections.Generic;

/// <summary>
/// The si element: one shared string (text, runs and phonetic runs, as RichTextBase builds
/// them).
/// </summary>
internal class SharedStringElement : RichTextBase
{
    public SharedStringElement()
    {
    }

    public SharedStringElement(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public SharedStringElement(string outerXml) : base(outerXml)
    {
    }

    public SharedStringElement(params XmlNode[] childElements) : base(childElements)
    {
    }

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<SharedStringElement>(deep);

    public override string ElementName
    {
        get { return "si"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }
}
