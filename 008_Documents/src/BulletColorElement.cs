/// <summary>
/// The buClr element (BulletColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BulletColorElement : ColorChoiceBase
{
    public BulletColorElement()
    {
    }

    public BulletColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BulletColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BulletColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "buClr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BulletColorElement>(deep);
    }
}
