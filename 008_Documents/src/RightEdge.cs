/*
 * Defines an XML border node named "right" with fixed id and category values. Clones go through
 * TypedClone, and HasFlag accepts either of the two low option bits.
 */
using System;

internal class RightEdge : BorderBase {
    public RightEdge()
    { }

    public RightEdge(params XmlNode[] children)
        : base(children)
    { }

    public RightEdge(String text)
        : base(text)
    { }

    public RightEdge(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    /// <summary>
    /// Passes deep on to TypedClone with RightEdge as the type argument, so the clone keeps this
    /// class's type.
    /// </summary>
    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<RightEdge>(deep);
    }

    internal override int Id() {
        return 11351;
    }

    public override string ElementName() {
        return "right";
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
