/// <summary>
/// The headEnd element (HeadEnd, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LineEndSource : LineEndBase
{
    public LineEndSource()
    {
    }

    public override string ElementName
    {
        get { return "headEnd"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineEndSource>(deep);
    }
}
