/// <summary>
/// The buClrTx element (BulletColorText, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BulletColorTextElement : ContainerElement
{
    public BulletColorTextElement()
    {
    }

    public override string ElementName
    {
        get { return "buClrTx"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BulletColorTextElement>(deep);
    }
}
