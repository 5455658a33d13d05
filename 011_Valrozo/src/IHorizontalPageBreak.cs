/// <summary>
/// A horizontal page break (<see cref="RangeReference"/>); nothing reaches the breaks through this interface, so it
/// declares no member.
/// </summary>
internal interface IHorizontalPageBreak
{
}
