/*
 * Defines an XML border node named "horizontal" with fixed id and category values. Clones go
 * through TypedClone, and HasFlag accepts either of the two low option bits.
 */
using System;

internal class HorizontalEdge : BorderBase {
    public HorizontalEdge()
    { }

    public HorizontalEdge(params XmlNode[] children)
        : base(children)
    { }

    public HorizontalEdge(String text)
        : base(text)
    { }

    public HorizontalEdge(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    /// <summary>
    /// Passes deep on to TypedClone with HorizontalEdge as the type argument, so the clone keeps
    /// this class's type.
    /// </summary>
    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<HorizontalEdge>(deep);
    }

    internal override int Id() {
        return 11356;
    }

    public override string ElementName() {
        return "horizontal";
    }

    internal override Byte Category() {
        return (Byte)22;
    }

    /// <summary>
    /// Masks the options with 3: options 1, 2 or 3 give true, while 0 or 4 give false.
    /// </summary>
    internal override bool HasFlag(Options options) {
        return (3 & (int) options) > 0;
    }
}
