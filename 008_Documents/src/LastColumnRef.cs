/*
 * Defines a column-expression node that copies as its own type, reports its sort flag from the two
 * lowest option bits, and returns fixed kind, name and priority values.
 */
using System.Collections.Generic;

internal class LastColumnRef : ColumnExpressionBase
{
    public LastColumnRef()
    {
    }

    public LastColumnRef(IEnumerable<XmlNode> A_0) :
        base(A_0)
    {
    }

    public LastColumnRef(string A_0) :
        base(A_0)
    {
    }

    public LastColumnRef(params XmlNode[] A_0) :
        base(A_0)
    {
    }

    public override XmlNode Copy(bool A_0)
    {
        return this.CopyAs<LastColumnRef>(A_0);
    }

    internal override bool HasSortFlag(Options A_0)
    {
        // True when either of the two lowest option bits is set: an options value of 2 gives 2 & 3
        // = 2, so true, while 4 gives 0, so false.
        return (3 & (int)A_0) > 0;
    }

    internal override int NodeKind => 10285;

    public override string LastCol => "lastCol";

    internal override byte Priority => 10;
}
