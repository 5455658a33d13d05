/// <summary>
/// Six levels; Level0 is 0 and each next one adds 1.
/// </summary>
internal enum Tier
{
	Level0 = 0,
	Level1,
	Level2,
	Level3,
	Level4,
	Level5
}
