/// <summary>
/// Four positions numbered 0 to 3 by declaration order.
/// </summary>
internal enum LegendPosition
{
	Position0,
	Position1,
	Position2,
	Position3
}
