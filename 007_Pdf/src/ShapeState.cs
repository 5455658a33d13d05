/// <summary>
/// A pv page with uz fill and stroke values.
/// </summary>
internal struct ShapeState
{
	public pv Page;
	public uz Fill;
	public uz Stroke;
}
