/// <summary>
/// Adds nothing to StyleValues; its own type selects the right-border Write and Read overloads.
/// </summary>
internal class FrameStyleValues : StyleValues
{
}
