/// <summary>
/// Texts of the error messages. The product's own texts are not part of the sources, so each is
/// empty.
/// </summary>
internal static class ErrorMessages
{
	internal static readonly string n = "";

	internal static readonly string r = "";

	internal static readonly string s = "";
}
