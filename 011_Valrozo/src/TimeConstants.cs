/// <summary>
/// Integer time-unit conversion constants, where MinutesPerDay equals 24 × 60 and SecondsPerDay
/// equals 1440 × 60.
/// </summary>
internal class TimeConstants
{
	internal const int HoursPerDay = 24;

	internal const int MinutesPerDay = 1440;

	internal const int SecondsPerMinute = 60;

	internal const int SecondsPerDay = 86400;

	internal const int MinutesPerHour = 60;
}
