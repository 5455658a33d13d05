/*
 * Defines an XML border node named "diagonal" with fixed id and category values. Clones go through
 * TypedClone, and HasFlag accepts either of the two low option bits.
 */
using System;

internal class DiagonalBorder2 : BorderBase {
    public DiagonalBorder2()
    { }

    public DiagonalBorder2(params XmlNode[] children)
        : base(children)
    { }

    public DiagonalBorder2(String text)
        : base(text)
    { }

    public DiagonalBorder2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    /// <summary>
    /// Passes deep on to TypedClone with DiagonalBorder2 as the type argument, so the clone keeps
    /// this class's type.
    /// </summary>
    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<DiagonalBorder2>(deep);
    }

    internal override int Id() {
        return 11354;
    }

    public override string ElementName() {
        return "diagonal";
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
