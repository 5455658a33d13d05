using System.Collections;

/// <summary>
/// The horizontal page breaks of a page setup (<see cref="ItemCollection6"/>) as a sequence; nothing else reaches
/// them through this interface.
/// </summary>
internal interface IHorizontalPageBreakList : IEnumerable
{
}
