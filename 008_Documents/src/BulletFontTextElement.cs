/// <summary>
/// The buFontTx element (BulletFontText, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BulletFontTextElement : ContainerElement
{
    public BulletFontTextElement()
    {
    }

    public override string ElementName
    {
        get { return "buFontTx"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BulletFontTextElement>(deep);
    }
}
