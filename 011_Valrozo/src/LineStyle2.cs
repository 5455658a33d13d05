/// <summary>
/// The kind of a conditional format rule (the ct field of CF12, [MS-XLS] 2.4.43): a comparison of the cell value, a
/// formula, a colour scale, a data bar, or an icon set.
/// </summary>
internal enum LineStyle2
{
	Empty2 = 1,
	Identifier = 2,
	Text2 = 3,
	Number = 4,
	Symbol = 6,
	Solid = Empty2
}
