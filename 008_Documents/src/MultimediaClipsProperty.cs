/// <summary>
/// The MMClips application property (namespace 3): its text is the value.
/// </summary>
internal class MultimediaClipsProperty : TextElement
{
    public MultimediaClipsProperty()
    {
    }

    public MultimediaClipsProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "MMClips"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MultimediaClipsProperty>(deep);
    }
}
