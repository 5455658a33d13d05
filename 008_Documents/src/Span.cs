namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// A pair of bounds: e is the first, f the last.
/// </summary>
internal struct Span<T1, T2>
{
	public T1 e;
	public T2 f;
}
}
