/// <summary>
/// The column element (ColumnStroke, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class ColumnBorderTarget : CommonShapeElement
{
    public ColumnBorderTarget()
    {
    }

    public override string ElementName
    {
        get { return "column"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColumnBorderTarget>(deep);
    }
}
