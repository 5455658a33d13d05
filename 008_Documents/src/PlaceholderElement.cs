/// <summary>
/// Declares an empty type with no state or behavior of its own.
/// </summary>
internal class PlaceholderElement
{
}
