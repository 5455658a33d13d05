/// <summary>
/// Treats any non-null string that starts with an equals sign as a formula.
/// </summary>
internal static class CodeValidator
{
	public static bool IsFormula(string value)
	{
		return value != null && value.StartsWith("=");
	}
}
