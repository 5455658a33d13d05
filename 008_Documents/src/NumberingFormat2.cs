/// <summary>
/// Forty-one numbering formats with explicit values 0 to 40, ascending in declaration order without
/// gaps, so each member's number equals its position. The attribute string of each member repeats
/// the member name with its first letter lowered, and Format25 is the one member that does not
/// follow that pattern. Members run in groups that share a prefix: alpha, arabic, roman, circleNum,
/// ea1, thai and hindi. Because every value is explicit, reordering lines keeps existing numbers,
/// and a new member needs the next free number, 41.
/// </summary>
internal enum NumberingFormat2
{
	[EnumValue("alphaLcParenBoth")]
	AlphaLcParenBoth = 0,
	[EnumValue("alphaUcParenBoth")]
	AlphaUcParenBoth = 1,
	[EnumValue("alphaLcParenR")]
	AlphaLcParenR = 2,
	[EnumValue("alphaUcParenR")]
	AlphaUcParenR = 3,
	[EnumValue("alphaLcPeriod")]
	AlphaLcPeriod = 4,
	[EnumValue("alphaUcPeriod")]
	AlphaUcPeriod = 5,
	[EnumValue("arabicParenBoth")]
	ArabicParenBoth = 6,
	[EnumValue("arabicParenR")]
	ArabicParenR = 7,
	[EnumValue("arabicPeriod")]
	ArabicPeriod = 8,
	[EnumValue("arabicPlain")]
	ArabicPlain = 9,
	[EnumValue("romanLcParenBoth")]
	RomanLcParenBoth = 10,
	[EnumValue("romanUcParenBoth")]
	RomanUcParenBoth = 11,
	[EnumValue("romanLcParenR")]
	RomanLcParenR = 12,
	[EnumValue("romanUcParenR")]
	RomanUcParenR = 13,
	[EnumValue("romanLcPeriod")]
	RomanLcPeriod = 14,
	[EnumValue("romanUcPeriod")]
	RomanUcPeriod = 15,
	[EnumValue("circleNumDbPlain")]
	CircleNumDbPlain = 16,
	[EnumValue("circleNumWdBlackPlain")]
	CircleNumWdBlackPlain = 17,
	[EnumValue("circleNumWdWhitePlain")]
	CircleNumWdWhitePlain = 18,
	[EnumValue("arabicDbPeriod")]
	ArabicDbPeriod = 19,
	[EnumValue("arabicDbPlain")]
	ArabicDbPlain = 20,
	[EnumValue("ea1ChsPeriod")]
	Ea1ChsPeriod = 21,
	[EnumValue("ea1ChsPlain")]
	Ea1ChsPlain = 22,
	[EnumValue("ea1ChtPeriod")]
	Ea1ChtPeriod = 23,
	[EnumValue("ea1ChtPlain")]
	Ea1ChtPlain = 24,
	[EnumValue("")]
	Format25 = 25,
	[EnumValue("ea1JpnKorPlain")]
	Ea1JpnKorPlain = 26,
	[EnumValue("ea1JpnKorPeriod")]
	Ea1JpnKorPeriod = 27,
	[EnumValue("arabic1Minus")]
	Arabic1Minus = 28,
	[EnumValue("arabic2Minus")]
	Arabic2Minus = 29,
	[EnumValue("hebrew2Minus")]
	Hebrew2Minus = 30,
	[EnumValue("thaiAlphaPeriod")]
	ThaiAlphaPeriod = 31,
	[EnumValue("thaiAlphaParenR")]
	ThaiAlphaParenR = 32,
	[EnumValue("thaiAlphaParenBoth")]
	ThaiAlphaParenBoth = 33,
	[EnumValue("thaiNumPeriod")]
	ThaiNumPeriod = 34,
	[EnumValue("thaiNumParenR")]
	ThaiNumParenR = 35,
	[EnumValue("thaiNumParenBoth")]
	ThaiNumParenBoth = 36,
	[EnumValue("hindiAlphaPeriod")]
	HindiAlphaPeriod = 37,
	[EnumValue("hindiNumPeriod")]
	HindiNumPeriod = 38,
	[EnumValue("hindiNumParenR")]
	HindiNumParenR = 39,
	[EnumValue("hindiAlpha1Period")]
	HindiAlpha1Period = 40
}
