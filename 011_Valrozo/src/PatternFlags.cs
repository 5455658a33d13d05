/// <summary>The source of a pivot cache (SXDB vsType, [MS-XLS] 2.4.288): a range of a worksheet.</summary>
internal enum PatternFlags
{
	Right = 1
}
