/// <summary>The display units of a value axis [MS-XLS 2.4.350 YMult, axmid]: none, hundreds up to million millions, and a custom
/// multiplier (<see cref="Automatic"/>, whose factor the axis keeps beside it).</summary>
internal enum FontSize : short
{
	None = 0,
	Hundreds = 1,
	Thousands = 2,
	TenThousands = 3,
	HundredThousands = 4,
	Millions = 5,
	TenMillions = 6,
	HundredMillions = 7,
	Billions = 8,
	MillionMillions = 9,
	Automatic = -1,
}
