/*
 * Automatic text numbering schemes; each name joins a character set such as alphabetic, Arabic,
 * Roman, East Asian, Thai or Hindi with a punctuation form such as ParenBoth, ParenR, Period or
 * Plain.
 */
namespace Valrozo.Documents.Drawing;

public enum TextAutoNumberSchemeType
{
	/// <summary>
	/// Values run 0 to 40 without gaps in declaration order, so any stored integer outside that
	/// range converts to an unnamed member rather than failing.
	/// </summary>
	AlphaLowerCharacterParenBoth = 0,
	AlphaUpperCharacterParenBoth = 1,
	AlphaLowerCharacterParenR = 2,
	AlphaUpperCharacterParenR = 3,
	AlphaLowerCharacterPeriod = 4,
	AlphaUpperCharacterPeriod = 5,
	ArabicParenBoth = 6,
	ArabicParenR = 7,
	ArabicPeriod = 8,
	ArabicPlain = 9,
	RomanLowerCharacterParenBoth = 10,
	RomanUpperCharacterParenBoth = 11,
	RomanLowerCharacterParenR = 12,
	RomanUpperCharacterParenR = 13,
	RomanLowerCharacterPeriod = 14,
	RomanUpperCharacterPeriod = 15,
	CircleNumberDoubleBytePlain = 16,
	CircleNumberWingdingsBlackPlain = 17,
	CircleNumberWingdingsWhitePlain = 18,
	ArabicDoubleBytePeriod = 19,
	ArabicDoubleBytePlain = 20,
	EastAsianSimplifiedChinesePeriod = 21,
	EastAsianSimplifiedChinesePlain = 22,
	EastAsianTraditionalChinesePeriod = 23,
	EastAsianTraditionalChinesePlain = 24,
	EastAsianJapaneseDoubleBytePeriod = 25,
	EastAsianJapaneseKoreanPlain = 26,
	EastAsianJapaneseKoreanPeriod = 27,
	Arabic1Minus = 28,
	Arabic2Minus = 29,
	Hebrew2Minus = 30,
	ThaiAlphaPeriod = 31,
	ThaiAlphaParenthesisRight = 32,
	ThaiAlphaParenthesisBoth = 33,
	ThaiNumberPeriod = 34,
	ThaiNumberParenthesisRight = 35,
	ThaiNumberParenthesisBoth = 36,
	HindiAlphaPeriod = 37,
	HindiNumPeriod = 38,
	HindiNumberParenthesisRight = 39,
	HindiAlpha1Period = 40,
}
