/// <summary>
/// Represents the condense element.
/// </summary>
internal class BooleanValueSink : SimpleElement
{
    public override XmlNode CloneElement(bool deep)
         => CloneImpl<BooleanValueSink>(deep);

    /// <summary>
    /// True when options has bit 0 or bit 1 set: 1, 2 or 3 give true, while 4 gives 4 &amp; 3 = 0
    /// and so false.
    /// </summary>
    internal override bool MatchesFlags(Options options)
         => (3 & (int)options) > 0;

    internal override int TypeId
    {
        get { return 11138; }
    }

    public override string ElementName
    {
        get { return "condense"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    public BooleanValueSink()
    {
    }
}
