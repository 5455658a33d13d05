/// <summary>
/// Combines a style sheet and a CellStyle2, and adds a Background colour value.
/// </summary>
internal interface IDocumentNode : IStyleSheet, CellStyle2
{
	ColorValue Background();
}
