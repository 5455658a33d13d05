/// <summary>
/// The user-defined document properties (<see cref="NodeCollection"/>); nothing reaches them through this interface,
/// so it declares no member.
/// </summary>
internal interface IElementWriter
{
}
