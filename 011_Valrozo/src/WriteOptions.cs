/// <summary>
/// Options 0 and 1; Full is a second name for Option1, so the default is Option0.
/// </summary>
internal enum WriteOptions
{
	Option0 = 0, 
	Option1 = 1, 
	Full = Option1,
}
