/// <summary>
/// The cs element (ComplexScriptFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ComplexScriptFontElement : BaseFontModel
{
    public ComplexScriptFontElement()
    {
    }

    public override string ElementName
    {
        get { return "cs"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ComplexScriptFontElement>(deep);
    }
}
