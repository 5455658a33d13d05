/// <summary>
/// The buNone element (NoBullet, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class NoBulletElement : ContainerElement
{
    public NoBulletElement()
    {
    }

    public override string ElementName
    {
        get { return "buNone"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NoBulletElement>(deep);
    }
}
