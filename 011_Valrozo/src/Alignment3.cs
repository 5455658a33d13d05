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
}
