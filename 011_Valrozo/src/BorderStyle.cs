/// <summary>
/// Contiguous values 0 to 13.
/// </summary>
internal enum BorderStyle
{
	Style0 = 0, 
	Style1 = 1, 
	Style2 = 2, 
	Style3 = 3, 
	Style4 = 4, 
	Style5 = 5, 
	Style6 = 6, 
	Style7 = 7, 
	Style8 = 8, 
	Style9 = 9, 
	Style10 = 10, 
	Style11 = 11, 
	Style12 = 12, 
	Style13 = 13, 
}
