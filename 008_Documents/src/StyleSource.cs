/// <summary>
/// The anchor lock of a shape (w10:anchorlock); the element carries no values.
/// </summary>
internal class StyleSource
{
}
