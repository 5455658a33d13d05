/// <summary>
/// The bubbleSize element (BubbleSize, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BubbleSizeElement : NumberDataSourceBase
{
    /// <summary>
    /// Declares no tables of its own, so namespace, child lists and child creation all come from
    /// NumberDataSourceBase.
    /// </summary>
    public BubbleSizeElement()
    {
    }

    public BubbleSizeElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BubbleSizeElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BubbleSizeElement(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// The element name is the only schema detail this class supplies. It is the only thing setting
    /// it apart from other NumberDataSourceBase elements.
    /// </summary>
    public override string ElementName
    {
        get { return "bubbleSize"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BubbleSizeElement>(deep);
    }
}
