/// <summary>
/// A page break of a sheet (<see cref="CellRangeObject"/>); nothing reaches the breaks through this interface, so it
/// declares no member.
/// </summary>
internal interface IPageBreak
{
}
