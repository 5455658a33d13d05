/// <summary>
/// The text part a range writes its rich text through: a single cell's text (<see cref="CachedPageReader"/>) or the
/// parts of all the cells of a larger range (<see cref="PageCollection"/>).
/// </summary>
internal interface EditSession : IWorksheetPart, System.IDisposable
{
}
