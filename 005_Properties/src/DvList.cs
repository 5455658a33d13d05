/*
 * An ArrayList meant for FinderInfo items, copied out as a typed array by ToDvArray.
 */
using System.Collections;

internal class DvList : ArrayList {
    public DvList() {
    }

    public DvList(int capacity) : base(capacity) {
    }

    public FinderInfo[] ToDvArray() {
        return (FinderInfo[])base.ToArray(typeof(FinderInfo));
    }
}
