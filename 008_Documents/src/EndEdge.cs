/*
 * Defines an XML border node named "end" that carries DisplayAttribute(Options.c). Clones go
 * through TypedClone, and unlike most siblings, HasFlag tests only bit 1.
 */
using System;

[DisplayAttribute(Options.c)]
internal class EndEdge : BorderBase {
    public EndEdge()
    { }

    public EndEdge(params XmlNode[] children)
        : base(children)
    { }

    public EndEdge(String text)
        : base(text)
    { }

    public EndEdge(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<EndEdge>(deep);
    }

    internal override int Id() {
        return 11349;
    }

    public override string ElementName() {
        return "end";
    }

    internal override Byte Category() {
        return (Byte)22;
    }

    /// <summary>
    /// The mask is 2, not 3, so options 1 gives false while options 2 or 3 give true.
    /// </summary>
    internal override bool HasFlag(Options options) {
        return (2 & (int) options) > 0;
    }
}
