/*
 * Defines an XML border node named "vertical" with fixed id and category values. Clones go through
 * TypedClone, and HasFlag accepts either of the two low option bits.
 */
using System;

internal class VerticalEdge : BorderBase {
    public VerticalEdge()
    { }

    public VerticalEdge(params XmlNode[] children)
        : base(children)
    { }

    public VerticalEdge(String text)
        : base(text)
    { }

    public VerticalEdge(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    /// <summary>
    /// Passes deep on to TypedClone with VerticalEdge as the type argument, so the clone keeps this
    /// class's type.
    /// </summary>
    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<VerticalEdge>(deep);
    }

    internal override int Id() {
        return 11355;
    }

    public override string ElementName() {
        return "vertical";
    }

    internal override Byte Category() {
        return (Byte)22;
    }

    /// <summary>
    /// Masks the options with 3: options 1, 2 or 3 give true, and 4 gives false.
    /// </summary>
    internal override bool HasFlag(Options options) {
        return (3 & (int) options) > 0;
    }
}
