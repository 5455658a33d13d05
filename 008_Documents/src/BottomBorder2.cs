/*
 * Defines an XML border node named "bottom" with fixed id and category values. Clones go through
 * TypedClone, and HasFlag accepts either of the two low option bits.
 */
using System;

internal class BottomBorder2 : BorderBase {
    public BottomBorder2()
    { }

    public BottomBorder2(params XmlNode[] children)
        : base(children)
    { }

    public BottomBorder2(String text)
        : base(text)
    { }

    public BottomBorder2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    /// <summary>
    /// Passes deep on to TypedClone with BottomBorder2 as the type argument, so the result has this
    /// class's type.
    /// </summary>
    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<BottomBorder2>(deep);
    }

    internal override int Id() {
        return 11353;
    }

    public override string ElementName() {
        return "bottom";
    }

    internal override Byte Category() {
        return (Byte)22;
    }

    /// <summary>
    /// Masks the options with 3, so it is true when bit 0 or bit 1 is set: options 1, 2 or 3 give
    /// true, and 4 gives false.
    /// </summary>
    internal override bool HasFlag(Options options) {
        return (3 & (int) options) > 0;
    }
}
