/// <summary>
/// The HyperlinksChanged application property (namespace 3): its text is the value.
/// </summary>
internal class HyperlinksChangedProperty : TextElement
{
    public HyperlinksChangedProperty()
    {
    }

    public HyperlinksChangedProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "HyperlinksChanged"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<HyperlinksChangedProperty>(deep);
    }
}
