/// <summary>
/// A flags enum of eleven masks named by their values; 4127 equals 4096 plus 31, and 4108 equals
/// 4096 plus 12.
/// </summary>
[System.Flags]
internal enum EdgeMask
{
	Mask65 = 65, 
	Mask11 = 11, 
	Mask64 = 64, 
	Mask5 = 5, 
	Mask22 = 22, 
	Mask3 = 3, 
	Mask12 = 12, 
	Mask4108 = 4108, 
	Mask31 = 31, 
	Mask4127 = 4127, 
	Mask4096 = 4096, 
}
