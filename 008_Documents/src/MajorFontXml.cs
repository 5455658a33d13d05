/// <summary>
/// The majorFont element (MajorFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class MajorFontXml : FontCollectionXml
{
    public MajorFontXml()
    {
    }

    public MajorFontXml(params XmlNode[] children)
        : base(children)
    {
    }

    public MajorFontXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MajorFontXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "majorFont"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MajorFontXml>(deep);
    }
}
