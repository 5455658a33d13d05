/// <summary>
/// The underline of a font (FONT uls, [MS-XLS] 2.4.122): the values of the public <c>XlsUnderline</c>, in the order the
/// underline names are registered (<see cref="W6Registrar"/>).
/// </summary>
internal enum Direction2
{
	Horizontal = 0x00,
	Vertical = 0x01,
	None2 = 0x02,
	Both2 = 0x21,
	Diagonal = 0x22,
}
