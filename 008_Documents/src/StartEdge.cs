/*
 * Defines an XML border node named "start" that carries DisplayAttribute(Options.c). Clones go
 * through TypedClone, and unlike most siblings, HasFlag tests only bit 1.
 */
using System;

[DisplayAttribute(Options.c)]
internal class StartEdge : BorderBase {
    public StartEdge()
    { }

    public StartEdge(params XmlNode[] children)
        : base(children)
    { }

    public StartEdge(String text)
        : base(text)
    { }

    public StartEdge(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<StartEdge>(deep);
    }

    internal override int Id() {
        return 11348;
    }

    public override string ElementName() {
        return "start";
    }

    internal override Byte Category() {
        return (Byte)22;
    }

    /// <summary>
    /// The mask is 2, not 3, so options 1 gives false while options 2 or 3 give true; bit 0 on its
    /// own is not enough.
    /// </summary>
    internal override bool HasFlag(Options options) {
        return (2 & (int) options) > 0;
    }
}
