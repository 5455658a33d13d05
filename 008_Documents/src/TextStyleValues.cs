/// <summary>
/// Adds nothing to StyleValues; its own type selects the bottom-border Write and Read overloads.
/// </summary>
internal class TextStyleValues : StyleValues
{
}
