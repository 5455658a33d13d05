/// <summary>
/// The type a column of values takes when a range is read into a table; the day names are the enum's
/// member names, the aliases say what each is used for.
/// </summary>
internal enum Weekday
{
	Sunday,
	Monday,
	Tuesday,
	Wednesday,
	Thursday,
	Friday,
	Saturday,
	/// <summary>Booleans.</summary>
	Text2 = Sunday,
	/// <summary>Numbers.</summary>
	Number = Monday,
	/// <summary>Formatted text, the type of anything else.</summary>
	Formula = Tuesday,
	/// <summary>Dates.</summary>
	Missing = Wednesday,
	/// <summary>Text as stored.</summary>
	Hidden = Friday,
	/// <summary>Error values.</summary>
	Invalid = Saturday
}
