/*
 * Defines an XML element node named "clrData" with fixed id and category values. Clones go through
 * TypedClone, and HasFlag accepts either of the two low option bits.
 */
using System;

internal class ClrDataElement : ElementBase {
    public ClrDataElement()
    { }

    public ClrDataElement(params XmlNode[] children)
        : base(children)
    { }

    public ClrDataElement(String text)
        : base(text)
    { }

    public ClrDataElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    { }

    /// <summary>
    /// Passes deep on to TypedClone with ClrDataElement as the type argument, so the clone keeps
    /// this class's type.
    /// </summary>
    public override XmlNode Create(Boolean deep) {
        return this.TypedClone<ClrDataElement>(deep);
    }

    internal override int Id() {
        return 10668;
    }

    public override string ElementName() {
        return "clrData";
    }

    internal override Byte Category() {
        return (Byte)14;
    }

    /// <summary>
    /// Masks the options with 3: options 1, 2 or 3 give true, while 0 or 4 give false.
    /// </summary>
    internal override bool HasFlag(Options options) {
        return (3 & (int) options) > 0;
    }
}
