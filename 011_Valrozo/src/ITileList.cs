using System.Collections;

/// <summary>The comments of a worksheet by cell (<see cref="TileCollection"/>).</summary>
internal interface ITileList : IEnumerable
{
}
