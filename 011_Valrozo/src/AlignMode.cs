/// <summary>
/// Four values numbered 1 to 4; the default zero matches no member.
/// </summary>
internal enum AlignMode
{
	Mode3 = 3,
	Mode2 = 2,
	Mode4 = 4,
	Mode1 = 1
}
