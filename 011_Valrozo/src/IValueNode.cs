/// <summary>
/// Positions numbered 0 to 5; Polynomial shares 0 with AtStart, and MovingAverage shares 4 with
/// Outside.
/// </summary>
internal enum IValueNode
{
	AtStart = 0, 
	Before = 1, 
	Inside = 2, 
	After = 3, 
	Outside = 4, 
	AtEnd = 5, 
	a = AtStart,
	c = Inside,
	e = Outside,
	Polynomial = AtStart,
	MovingAverage = Outside,
}
