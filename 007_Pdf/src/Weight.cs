/// <summary>
/// Light is 1 and Bold is 2; 0 is not named.
/// </summary>
internal enum Weight
{
	Light = 0x1,
	Bold = 0x2
}
