/// <summary>
/// The ea element (EastAsianFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EastAsianFontElement : BaseFontModel
{
    public EastAsianFontElement()
    {
    }

    public override string ElementName
    {
        get { return "ea"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EastAsianFontElement>(deep);
    }
}
