/// <summary>
/// Phonetic types where HalfwidthKatakana is 0 and the default, and Hiragana's string starts
/// uppercase.
/// </summary>
internal enum PhoneticType
{
	[EnumValue("fullwidthKatakana")]
	FullwidthKatakana = 1,
	[EnumValue("halfwidthKatakana")]
	HalfwidthKatakana = 0,
	[EnumValue("Hiragana")]
	Hiragana = 2,
	[EnumValue("noConversion")]
	NoConversion = 3
}
