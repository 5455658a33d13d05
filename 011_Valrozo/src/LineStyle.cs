/// <summary>
/// Explicit values 5 to 10 listed out of order, each aliased a to f.
/// </summary>
internal enum LineStyle
{
	Style9 = 9,
	Style6 = 6,
	Style7 = 7,
	Style5 = 5,
	Style10 = 10,
	Style8 = 8,
	a = Style9,
	b = Style6,
	c = Style7,
	d = Style5,
	e = Style10,
	f = Style8,
}
