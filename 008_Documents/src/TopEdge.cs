/*
 * Defines an XML border node named "top" with fixed id and category values. Clones go through
 * TypedClone, and HasFlag accepts either of the two low option bits.
 */
using System;

internal class TopEdge : BorderBase {
    public TopEdge()
    { }

    public TopEdge(params XmlNode[] children)
        : base(children)
    { }

    public TopEdge(String text)
        : base(text)
    { }

    public TopEdge(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    /// <summary>
    /// Passes deep on to TypedClone with TopEdge as the type argument, so the clone keeps this
    /// class's type.
    /// </summary>
    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<TopEdge>(deep);
    }

    internal override int Id() {
        return 11352;
    }

    public override string ElementName() {
        return "top";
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
