/// <summary>
/// The buFont element (BulletFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BulletFontElement : BaseFontModel
{
    public BulletFontElement()
    {
    }

    public override string ElementName
    {
        get { return "buFont"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BulletFontElement>(deep);
    }
}
