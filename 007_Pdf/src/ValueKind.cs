/// <summary>
/// Check 0 to Star 5, as in PdfCheckBoxStyle.
/// </summary>
internal enum ValueKind
{
	Check,
	Circle,
	Cross,
	Diamond,
	Square,
	Star
}
