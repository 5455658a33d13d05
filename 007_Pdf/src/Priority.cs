/// <summary>
/// None 0, Invert 1, Outline 2, Push 3, as in PdfHighlightMode.
/// </summary>
internal enum Priority
{
	None,
	Invert,
	Outline,
	Push
}
