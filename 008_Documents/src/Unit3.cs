/// <summary>
/// Three units, Unit0 to Unit2, numbered 0 through 2.
/// </summary>
internal enum Unit3
{
	Unit0,
	Unit1,
	Unit2
}
