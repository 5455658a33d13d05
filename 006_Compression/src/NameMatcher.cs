using System.Text.RegularExpressions;

/// <summary>
/// Matches names against masks where * stands for any run of characters and ? for one.
/// </summary>
internal static class NameMatcher
{
	public static bool Matches(string name, string mask, bool ignoreCase)
	{
		string pattern = "^" + Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$";
		return Regex.IsMatch(name, pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
	}
}
