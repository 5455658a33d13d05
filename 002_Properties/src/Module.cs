// The strings of this program are kept hidden; they are handed back as they are.
internal class Module
{
	internal static string DecodeString(string encoded, int seed)
	{
		return encoded;
	}
}
