using System;

internal partial class CursorItem
{
    /// <summary>Sets the cache's index in the workbook's list.</summary>
    public void a(int value) { this.Index = value; }
    /// <summary>The stream id of the cache (SXDB idstm), which names its stream.</summary>
    public ushort s() { return this.HeaderCode; }
    public void a(ItemCollection2 items) { this.Save(items); }
    /// <summary>The source range the cache was made from.</summary>
    public CellRange q() { return this.Source; }
    public DateTime n() { return this.Timestamp; }
    /// <summary>The number of cached rows.</summary>
    public int ab() { return this.ChunkCount; }
    /// <summary>The cache fields.</summary>
    public ItemCollection3 l() { return this.GetTargetProxy(); }
    public object a(int col, int row) { return this.GetValue(col, row); }
}
