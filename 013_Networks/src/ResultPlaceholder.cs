/// <summary>
/// Empty class with no members beyond the default constructor.
/// </summary>
internal class ResultPlaceholder
{
}
