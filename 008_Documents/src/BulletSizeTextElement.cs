/// <summary>
/// The buSzTx element (BulletSizeText, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BulletSizeTextElement : ContainerElement
{
    public BulletSizeTextElement()
    {
    }

    public override string ElementName
    {
        get { return "buSzTx"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BulletSizeTextElement>(deep);
    }
}
