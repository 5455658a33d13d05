using System.Runtime.CompilerServices;

/// <summary>
/// Adds and removes CellFormula.ChangeHandler subscribers, the two halves of one event.
/// </summary>
internal interface IRangeEvents
{
	[SpecialName]
	void AddChanged(CellFormula.ChangeHandler value);

	[SpecialName]
	void RemoveChanged(CellFormula.ChangeHandler value);
}
