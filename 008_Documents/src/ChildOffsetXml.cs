/// <summary>
/// The chOff element (ChildOffset, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ChildOffsetXml : BasePoint2D
{
    public ChildOffsetXml()
    {
    }

    public override string ElementName
    {
        get { return "chOff"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ChildOffsetXml>(deep);
    }
}
