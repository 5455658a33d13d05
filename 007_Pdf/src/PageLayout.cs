/// <summary>
/// Seven layouts; SinglePage is 0, while Default is last, 6.
/// </summary>
internal enum PageLayout
{
	SinglePage,
	OneColumn,
	TwoColumnLeft,
	TwoColumnRight,
	TwoPageLeft,
	TwoPageRight,
	Default
}
