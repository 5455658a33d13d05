/// <summary>
/// The directions error bars are drawn in, by position; the XML writer writes the lower-case names.
/// </summary>
internal enum ExportFormat
{
	Both,
	Plus,
	Minus
}
