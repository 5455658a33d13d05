/// <summary>
/// A number format as the cell formats hand it out (<see cref="ICellFormat.Parent"/>); <see cref="SymbolEntry"/> is the
/// one implementation.
/// </summary>
internal interface IIndexed : IContextProvider
{
}
