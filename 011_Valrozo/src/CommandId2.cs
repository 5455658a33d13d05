/// <summary>
/// Explicit ids covering 0 to 21 and -2, listed out of numeric order, so moving a member changes no
/// value.
/// </summary>
internal enum CommandId2
{
	Command1 = 1,
	Command2 = 2,
	Command20 = 20,
	Command3 = 3,
	Command4 = 4,
	Command21 = 21,
	Command7 = 7,
	Command8 = 8,
	Command5 = 5,
	Command6 = 6,
	Command9 = 9,
	Command10 = 10,
	Command11 = 11,
	Command16 = 16,
	Command12 = 12,
	Command13 = 13,
	Command14 = 14,
	Command18 = 18,
	CommandMinus2 = -2,
	Command19 = 19,
	Command17 = 17,
	Command15 = 15,
	Command0 = 0,
	e = Command4,
	h = Command8,
	u = Command17,
	w = Command0,
	/// <summary>
	/// Picture, Update and None alias Command13, Command4 and Command0, so Update equals e and None
	/// equals w.
	/// </summary>
	Picture = Command13,
	Update = Command4,
	None = Command0,
}
