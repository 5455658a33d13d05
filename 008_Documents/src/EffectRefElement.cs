/// <summary>
/// The effectRef element (EffectReference, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EffectRefElement : StyleMatrixRefElement
{
    public EffectRefElement()
    {
    }

    public EffectRefElement(params XmlNode[] children)
        : base(children)
    {
    }

    public EffectRefElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public EffectRefElement(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// Only the name and CloneNode are defined here; namespace, tables and factories are left to
    /// StyleMatrixRefElement or its bases, where ElementSchema's walk finds them.
    /// </summary>
    public override string ElementName
    {
        get { return "effectRef"; }
    }

    /// <summary>
    /// Declared here so the copy is built as an EffectRefElement.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EffectRefElement>(deep);
    }
}
