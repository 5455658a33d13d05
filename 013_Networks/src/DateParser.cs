/*
 * Parse trims the text to its date part by cutting everything from the first '(' and everything up
 * to the first comma. It splits the rest on whitespace into day, month name, year, time and an
 * optional zone, and returns the LocalDateTime of the DateTimeOffset built from them; ParseZone
 * turns the fifth token into an offset. Fewer than four tokens or an unknown month gives
 * FormatException.
 */
using System;
using System.Globalization;

/// <summary>
/// Reads RFC 5322 dates such as "Mon, 1 Jan 2024 10:00:00 +0000" (day name, seconds and zone may be
/// missing; two-digit years and the old zone names are accepted) and gives them in local time.
/// </summary>
internal static class DateParser
{
    /// <summary>
    /// Lower-case three-letter names; the index plus one is the month number, so "jan" gives 1 and
    /// any other token, such as "January", gives 0.
    /// </summary>
    private static readonly string[] Months = { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };

    internal static DateTime Parse(string text)
    {
        if (text == null)
            throw new ArgumentNullException("text");
        string value = text;
        // The comment is cut first, so "+0000 (UTC)" leaves "+0000" and a comma inside the comment
        // cannot be taken for the day-name comma.
        int comment = value.IndexOf('(');
        if (comment >= 0)
            value = value.Substring(0, comment);
        int comma = value.IndexOf(',');
        if (comma >= 0)
            value = value.Substring(comma + 1);
        string[] parts = value.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 4)
            throw new FormatException("Invalid date: " + text);
        int day = int.Parse(parts[0], CultureInfo.InvariantCulture);
        int month = Array.IndexOf(Months, parts[1].ToLowerInvariant()) + 1;
        if (month == 0)
            throw new FormatException("Invalid month: " + text);
        int year = int.Parse(parts[2], CultureInfo.InvariantCulture);
        // The token's length decides, not its value: "24" becomes 2024, "99" becomes 1999, and
        // "0024" stays year 24.
        if (parts[2].Length <= 2)
            year += year < 50 ? 2000 : 1900;
        string[] time = parts[3].Split(':');
        int hour = int.Parse(time[0], CultureInfo.InvariantCulture);
        int minute = int.Parse(time[1], CultureInfo.InvariantCulture);
        int second = time.Length > 2 ? int.Parse(time[2], CultureInfo.InvariantCulture) : 0;
        TimeSpan offset = parts.Length > 4 ? ParseZone(parts[4]) : TimeSpan.Zero;
        // For "1 Jan 2024 10:00 -0500" the offset is minus five hours, so the instant is 15:00 UTC
        // before it is turned into local time; an invalid day or time throws
        // ArgumentOutOfRangeException.
        return new DateTimeOffset(year, month, day, hour, minute, second, offset).LocalDateTime;
    }


    private static TimeSpan ParseZone(string zone)
    {
        if (zone.Length == 5 && (zone[0] == '+' || zone[0] == '-'))
        {
            TimeSpan offset = new TimeSpan(int.Parse(zone.Substring(1, 2), CultureInfo.InvariantCulture), int.Parse(zone.Substring(3, 2), CultureInfo.InvariantCulture), 0);
            return zone[0] == '-' ? offset.Negate() : offset;
        }
        switch (zone.ToUpperInvariant())
        {
            case "EDT": return TimeSpan.FromHours(-4);
            case "EST":
            case "CDT": return TimeSpan.FromHours(-5);
            case "CST":
            case "MDT": return TimeSpan.FromHours(-6);
            case "MST":
            case "PDT": return TimeSpan.FromHours(-7);
            case "PST": return TimeSpan.FromHours(-8);
            default: return TimeSpan.Zero;
        }
    }
}
