/// <summary>
/// Static Apply overloads pair a style string with a shape or a SimpleValueWrapper.
/// </summary>
internal class StyleHelper
{
	public static void Apply(Shape2 A_0, string A_1)
	{
	}

	public static void Apply(string A_0, SimpleValueWrapper A_1)
	{
	}
}
