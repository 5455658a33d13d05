/// <summary>
/// Five options numbered 0 to 4, with Option0 as the default value.
/// </summary>
internal enum BlankOption
{
	Option0 = 0, 
	Option1 = 1, 
	Option2 = 2, 
	Option3 = 3, 
	Option4 = 4, 
}
