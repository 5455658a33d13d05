/// <summary>
/// Options a tree writer registers with its sink: b for a document converted from RTF or HTML.
/// </summary>
internal enum SinkOptions
{
	a,
	b
}
