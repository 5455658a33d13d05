// The module that decodes this library's hidden string literals is not part of the sources.
// Nothing is decoded here: Decode returns its argument as it is.
internal static class Module
{
	internal static string Decode(string value, int key)
	{
		return value;
	}
}
