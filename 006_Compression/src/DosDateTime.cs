using System;

/// <summary>
/// Date conversions of the archive formats: the MS-DOS date and time words of zip headers, and
/// the Unix seconds of gzip and tar headers. DateTime values are local time.
/// </summary>
internal static class DosDateTime
{
	private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static void Encode(DateTime value, out ushort date, out ushort time)
	{
		// The DOS format starts in 1980 and counts seconds in steps of two.
		if (value.Year < 1980)
			value = new DateTime(1980, 1, 1);
		date = (ushort)(((value.Year - 1980) << 9) | (value.Month << 5) | value.Day);
		time = (ushort)((value.Hour << 11) | (value.Minute << 5) | (value.Second / 2));
	}

	public static DateTime ToDateTime(ushort date, ushort time)
	{
		return new DateTime(1980 + (date >> 9), (date >> 5) & 0x0F, date & 0x1F, time >> 11, (time >> 5) & 0x3F, (time & 0x1F) * 2);
	}

	public static DateTime FromUnixTime(uint seconds)
	{
		return Epoch.AddSeconds(seconds).ToLocalTime();
	}

	public static uint ToUnixTime(DateTime value)
	{
		double seconds = (value.ToUniversalTime() - Epoch).TotalSeconds;
		return seconds <= 0 ? 0u : (uint)seconds;
	}

	public static DateTime ToDateTime(uint seconds)
	{
		return FromUnixTime(seconds);
	}

	public static uint FromDateTime(DateTime value)
	{
		return ToUnixTime(value);
	}
}
