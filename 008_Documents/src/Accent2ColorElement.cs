/*
 * Describes an "accent2" color element: constructors pass their input straight to ColorBase2, and
 * CreateItem returns a typed clone.
 */
using System.Collections.Generic;

internal class Accent2ColorElement : ColorBase2
{
    #region Constructors

    public Accent2ColorElement() { }
    public Accent2ColorElement(IEnumerable<XmlNode> repr) : base(repr) { }
    public Accent2ColorElement(string luma) : base(luma) { }
    public Accent2ColorElement(params XmlNode[] repr) : base(repr) { }

    #endregion

    #region Public methods

    public override XmlNode CreateItem(bool a_bshade) { return this.TypedClone<Accent2ColorElement>(a_bshade); }

    /// <summary>
    /// True when either of the two lowest bits of options is set. For example, 2 gives 3 &amp; 2 =
    /// 2 (true), while 4 gives 0 (false).
    /// </summary>
    internal override bool HasAnyFlag(Options options) { return (3 & (int)options) > 0; }

    #endregion

    #region Public properties

    internal override int Code() { return 10152; }
    public override string AccentName { get { return "accent2"; } }
    internal override byte Rank { get { return 10; } }

    #endregion
}
