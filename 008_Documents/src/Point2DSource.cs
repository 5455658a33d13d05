/// <summary>
/// The off element (Offset, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Point2DSource : BasePoint2D
{
    public Point2DSource()
    {
    }

    public override string ElementName
    {
        get { return "off"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Point2DSource>(deep);
    }
}
