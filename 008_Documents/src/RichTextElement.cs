/*
 * Concrete text element that takes all its child handling from RichTextBase and adds only cloning,
 * the flag test, its type id, its name and namespace 22.
 */
using System.Collections.Generic;

/// <summary>
/// Represents the text element.
/// </summary>
internal class RichTextElement : RichTextBase
{
    #region Constructors

    public RichTextElement()
    {
    }

    public RichTextElement(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public RichTextElement(string outerXml) : base(outerXml)
    {
    }

    public RichTextElement(params XmlNode[] childElements) : base(childElements)
    {
    }
    #endregion

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<RichTextElement>(deep);

    /// <summary>
    /// True for options with bit 0 or bit 1 set, for example 2; false for 4 or 0.
    /// </summary>
    internal override bool MatchesFlags(Options options)
         => (3 & (int)options) > 0;

    internal override int TypeId
    {
        get { return 11462; }
    }

    public override string ElementName
    {
        get { return "text"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }
}
