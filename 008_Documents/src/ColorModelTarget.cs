/// <summary>
/// The fgClr element (ForegroundColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorModelTarget : ColorModelSource
{
    public ColorModelTarget()
    {
    }

    public override string ElementName
    {
        get { return "fgClr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorModelTarget>(deep);
    }
}
