/// <summary>
/// Three views numbered 0 to 2, with View0 as the default value.
/// </summary>
internal enum ScreenView
{
	View0 = 0, 
	View1 = 1, 
	View2 = 2, 
}
