/*
 * Date step units numbered Range 0, Seconds 1, Minutes 2, Hours 3, Days 4, Months 5, Quarters 6,
 * Years 7, not in declaration order.
 */
using System;

internal enum DateIncrementUnit
{
	[EnumValue("days")]
	Days = 4,
	[EnumValue("hours")]
	Hours = 3,
	[EnumValue("minutes")]
	Minutes = 2,
	[EnumValue("months")]
	Months = 5,
	[EnumValue("quarters")]
	Quarters = 6,
	[EnumValue("range")]
	Range = 0,
	[EnumValue("seconds")]
	Seconds = 1,
	[EnumValue("years")]
	Years = 7
}
