/// <summary>
/// The minorFont element (MinorFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class MinorFontXml : FontCollectionXml
{
    public MinorFontXml()
    {
    }

    public MinorFontXml(params XmlNode[] children)
        : base(children)
    {
    }

    public MinorFontXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MinorFontXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "minorFont"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MinorFontXml>(deep);
    }
}
