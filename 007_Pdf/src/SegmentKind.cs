/// <summary>
/// Path segments numbered from 1: Move, Line, Curve, Close; zero has no name.
/// </summary>
internal enum SegmentKind
{
	Close = 4,
	Move = 1,
	Line = 2,
	Curve = 3
}
