/// <summary>
/// The strLit element (StringLiteral, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class StringLiteralNode : StringPointContainer2
{
    public StringLiteralNode()
    {
    }

    public StringLiteralNode(params XmlNode[] children)
        : base(children)
    {
    }

    public StringLiteralNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public StringLiteralNode(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// strLit is the only difference from strCache. The children ptCount, pt and extLst come from
    /// StringPointContainer2.
    /// </summary>
    public override string ElementName
    {
        get { return "strLit"; }
    }

    /// <summary>
    /// Passes StringLiteralNode itself as CloneElement's type argument.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<StringLiteralNode>(deep);
    }
}
