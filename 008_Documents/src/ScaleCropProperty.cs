/// <summary>
/// The ScaleCrop application property (namespace 3): its text is the value.
/// </summary>
internal class ScaleCropProperty : TextElement
{
    public ScaleCropProperty()
    {
    }

    public ScaleCropProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "ScaleCrop"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScaleCropProperty>(deep);
    }
}
