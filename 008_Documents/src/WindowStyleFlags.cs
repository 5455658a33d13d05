/// <summary>
/// Bit masks that split an int. TypeMask takes bits 0–3 and StyleMask bits 4–30, and Style3 equals
/// Style1|Style2.
/// </summary>
internal static class WindowStyleFlags
{
	public const int TypeMask = 15;

	public const int Type1 = 1;

	public const int Type2 = 2;

	public const int StyleMask = 2147483632;

	public const int Style1 = 16;

	public const int Style2 = 32;

	public const int Style3 = 48;
}
