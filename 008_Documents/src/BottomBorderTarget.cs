/// <summary>
/// The bottom element (BottomStroke, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class BottomBorderTarget : CommonShapeElement
{
    public BottomBorderTarget()
    {
    }

    public override string ElementName
    {
        get { return "bottom"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BottomBorderTarget>(deep);
    }
}
