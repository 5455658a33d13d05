/// <summary>
/// Holds a single optional name string.
/// </summary>
internal class NameContainer
{
    public string Name { get; set; }
}
