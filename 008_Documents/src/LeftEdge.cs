/*
 * Defines an XML border node named "left" with fixed id and category values. Clones go through
 * TypedClone, and HasFlag accepts either of the two low option bits.
 */
using System;

internal class LeftEdge : BorderBase {
    public LeftEdge()
    { }

    public LeftEdge(params XmlNode[] children)
        : base(children)
    { }

    public LeftEdge(String text)
        : base(text)
    { }

    public LeftEdge(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    /// <summary>
    /// Passes deep on to TypedClone with LeftEdge as the type argument, so the clone keeps this
    /// class's type.
    /// </summary>
    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<LeftEdge>(deep);
    }

    internal override int Id() {
        return 11350;
    }

    public override string ElementName() {
        return "left";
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
