/// <summary>
/// The latin element (LatinFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LatinFontElement : BaseFontModel
{
    public LatinFontElement()
    {
    }

    public override string ElementName
    {
        get { return "latin"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LatinFontElement>(deep);
    }
}
