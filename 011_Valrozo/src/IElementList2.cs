using System.Collections;

/// <summary>
/// The styles of a workbook (<see cref="ComponentCollection"/>) as a sequence; nothing else reaches them through this
/// interface.
/// </summary>
internal interface IElementList2 : IEnumerable
{
}
