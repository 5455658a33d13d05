/// <summary>The tick marks of a chart axis [MS-XLS 2.4.327 Tick, tktMajor/tktMinor]: none, inside, outside, crossing.</summary>
internal enum ColorMode
{
	Empty = 0,
	Stroke = 1,
	Fill = 2,
	Both = 3,
}
