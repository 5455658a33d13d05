/// <summary>
/// Holds a single optional name; a null name means none was given.
/// </summary>
internal class NameHolder
{
    public string Name { get; set; }
}
