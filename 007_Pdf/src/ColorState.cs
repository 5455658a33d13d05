/// <summary>
/// A named, indexed colour with tint and opacity held as floats.
/// </summary>
internal struct ColorState
{
	public uz Name;
	public int Index;
	public float Tint;
	public float Opacity;
}
