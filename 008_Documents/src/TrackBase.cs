namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The base of the sheet record streams.
/// </summary>
internal abstract class TrackBase
{
}
}
