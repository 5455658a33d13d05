/// <summary>
/// Adds nothing; its type selects the BorderTopModel Write and Read overloads.
/// </summary>
internal class FontStyleValues : StyleValues
{
}
