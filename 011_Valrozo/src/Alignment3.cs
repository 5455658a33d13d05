/// <summary>
/// Values start at 1, so default(Alignment3) is 0 and matches no member.
/// </summary>
internal enum Alignment3
{
	Mode1 = 1, 
	Mode2 = 2, 
	Standard = 3, 
	Mode4 = 4, 
	a = Mode1,
	b = Mode2,
	d = Mode4,
	/// <summary>No variant: the cells of a range differ.</summary>
	None = 0,
	Reverse = Mode4,
	/// <summary>A fifth variant, which neither the linear nor the centre gradients take.</summary>
	Center = 5,
}
