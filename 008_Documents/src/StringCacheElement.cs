/// <summary>
/// The strCache element (StringCache, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class StringCacheElement : StringPointContainer2
{
    public StringCacheElement()
    {
    }

    public StringCacheElement(params XmlNode[] children)
        : base(children)
    {
    }

    public StringCacheElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public StringCacheElement(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// Besides the clone type, the name strCache is all that sets this class apart from
    /// StringLiteralNode. It matches the strCache child that StringReferenceElement maps to this
    /// class.
    /// </summary>
    public override string ElementName
    {
        get { return "strCache"; }
    }

    /// <summary>
    /// Passes StringCacheElement itself as CloneElement's type argument.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<StringCacheElement>(deep);
    }
}
