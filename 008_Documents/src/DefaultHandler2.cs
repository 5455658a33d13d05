/// <summary>
/// Adds no members; everything it offers comes from BaseOptions.
/// </summary>
internal class DefaultHandler2 : BaseOptions
{
}
