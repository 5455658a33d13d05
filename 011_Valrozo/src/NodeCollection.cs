/*
 * Builds named items of type Custom from a name and a string, int, DateTime, bool or double value.
 * Each overload rejects a null or empty name and then passes the base Add a fresh id from NextId.
 * NextId scans every item in the collection, so each Add takes time proportional to the collection
 * size.
 */
using System;

//  種類：類別
//  用途：資料類型的建構式
class NodeCollection : NamedItemCollection, IElementWriter
{
    internal NodeCollection()
    {
    }

    //  摘要：建立字串
    public NamedItem Add(string latsA, string selsectorsA)
    {
        //  參數不得為 null
        if (String.IsNullOrEmpty(latsA))
        {
            // IsNullOrEmpty also rejects an empty name, even though the exception raised is
            // ArgumentNullException.
            throw new ArgumentNullException(Module.Decode("", 6));
        }

        return Add(ColumnKind.Custom, NextId(), latsA, selsectorsA, false);
    }

    //  摘要：建立整數
    public NamedItem Add(string latsA, int selsectorsA)
    {
        //  參數不得為 null
        if (String.IsNullOrEmpty(latsA))
        {
            throw new ArgumentNullException(Module.Decode("", 7));
        }

        return Add(ColumnKind.Custom, NextId(), latsA, selsectorsA, false);
    }

    //  摘要：建立時間
    public NamedItem Add(string latsA, DateTime selsectorsA)
    {
        //  參數不得為 null
        if (String.IsNullOrEmpty(latsA))
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        return Add(ColumnKind.Custom, NextId(), latsA, selsectorsA, false);
    }

    //  摘要：建立真假
    public NamedItem Add(string latsA, bool selsectorsA)
    {
        //  參數不得為 null
        if (String.IsNullOrEmpty(latsA))
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        return Add(ColumnKind.Custom, NextId(), latsA, selsectorsA, false);
    }

    //  摘要：建立數字
    public NamedItem Add(string latsA, double selsectorsA)
    {
        //  參數不得為 null
        if (String.IsNullOrEmpty(latsA))
        {
            throw new ArgumentNullException(Module.Decode("", 16));
        }

        return Add(ColumnKind.Custom, NextId(), latsA, selsectorsA, false);
    }

    //  摘要：取得下個編號
    private int NextId()
    {
        const int StartId = 1;

        int selsectorsA;
        NamedItem latsD;

        // Because the scan starts at 1, an empty collection hands out 2 as its first id.
        selsectorsA = StartId;

        //  取得目前最大的編號
        foreach (NamedItem item in this)
        {
            latsD = item;

            // BaseFlags is read as the item's id. Items with ids 3 and 7 make the next id 8, so
            // ids only grow and gaps left by removed items are not reused.
            selsectorsA = Math.Max(selsectorsA, latsD.BaseFlags);
        }

        return selsectorsA + 1;
    }
}
