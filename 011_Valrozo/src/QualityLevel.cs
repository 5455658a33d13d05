/// <summary>
/// Six levels numbered 0 to 5, with Level0 as the default value.
/// </summary>
internal enum QualityLevel
{
	Level0 = 0, 
	Level1 = 1, 
	Level2 = 2, 
	Level3 = 3, 
	Level4 = 4, 
	Level5 = 5, 
}
