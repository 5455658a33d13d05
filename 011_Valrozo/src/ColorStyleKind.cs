/// <summary>
/// Style numbers 1 through 24, listed out of order, plus None at -1. The alias n names Style1 and u
/// names None, so the default zero value names no member.
/// </summary>
internal enum ColorStyleKind
{
	Style17 = 17, 
	Style20 = 20, 
	Style11 = 11, 
	Style2 = 2, 
	Style21 = 21, 
	Style3 = 3, 
	Style7 = 7, 
	Style12 = 12, 
	Style9 = 9, 
	Style24 = 24, 
	Style13 = 13, 
	Style23 = 23, 
	Style6 = 6, 
	Style1 = 1, 
	Style15 = 15, 
	Style18 = 18, 
	Style19 = 19, 
	Style14 = 14, 
	Style8 = 8, 
	Style16 = 16, 
	None = -1, 
	Style22 = 22, 
	Style5 = 5, 
	Style10 = 10, 
	Style4 = 4, 
	n = Style1,
	u = None,
}
