/*
 * Validation kinds numbered None 0, Whole 1, Decimal 2, List 3, Date 4, Time 5, TextLength 6,
 * Custom 7, not as declared.
 */
using System;

internal enum ValidationType
{
	[EnumValue("custom")]
	Custom = 7,
	[EnumValue("date")]
	Date = 4,
	[EnumValue("decimal")]
	Decimal = 2,
	[EnumValue("list")]
	List = 3,
	[EnumValue("none")]
	None = 0,
	[EnumValue("textLength")]
	TextLength = 6,
	[EnumValue("time")]
	Time = 5,
	[EnumValue("whole")]
	Whole = 1
}
