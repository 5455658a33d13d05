/// <summary>
/// The tailEnd element (TailEnd, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LineEndElement : LineEndBase
{
    public LineEndElement()
    {
    }

    public override string ElementName
    {
        get { return "tailEnd"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineEndElement>(deep);
    }
}
