/// <summary>
/// Adds no members of its own, so it offers only what BaseOptions declares.
/// </summary>
internal class ExtendedOptions : BaseOptions
{
}
