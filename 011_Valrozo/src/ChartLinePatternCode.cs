/// <summary>The line pattern of a chart line [MS-XLS 2.4.156 LineFormat, lns]: solid, dash, dot, dash-dot, dash-dot-dot, none, and the
/// dark, medium and light gray fills. The letters are the spellings of the callers; <see cref="None"/> is the one readable name they use.</summary>
internal enum ChartLinePatternCode : short
{
	a = 0,
	b = 1,
	c = 2,
	d = 3,
	e = 4,
	f = 5,
	g = 6,
	h = 7,
	i = 8,
	Solid = a,
	None = f,
}
