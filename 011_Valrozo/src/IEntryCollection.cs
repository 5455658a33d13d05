/// <summary>
/// A get and set pair for an array of formula tokens, named Entries.
/// </summary>
internal interface IEntryCollection
{
	FormulaToken[] Entries();
	void Entries(FormulaToken[] entries);
}
