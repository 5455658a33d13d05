/// <summary>
/// Adds nothing to StyleValues; its own type selects the left-border Write and Read overloads.
/// </summary>
internal class BoxStyleValues : StyleValues
{
}
