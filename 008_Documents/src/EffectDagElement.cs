/// <summary>
/// The effectDag element (EffectDag, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EffectDagElement : EffectContainerElement
{
    public EffectDagElement()
    {
    }

    public EffectDagElement(params XmlNode[] children)
        : base(children)
    {
    }

    public EffectDagElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public EffectDagElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "effectDag"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EffectDagElement>(deep);
    }
}
