/// <summary>
/// The plus element (Plus, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class NumberDataSourceElement : NumberDataSourceBase
{
    public NumberDataSourceElement()
    {
    }

    public NumberDataSourceElement(params XmlNode[] children)
        : base(children)
    {
    }

    public NumberDataSourceElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public NumberDataSourceElement(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// Written as "plus" while its children table and child creation come unchanged from
    /// NumberDataSourceBase, so it takes a numRef or a numLit child.
    /// </summary>
    public override string ElementName
    {
        get { return "plus"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NumberDataSourceElement>(deep);
    }
}
