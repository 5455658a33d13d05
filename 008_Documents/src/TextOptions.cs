/// <summary>
/// Pairs an identifier with an optional enabled flag.
/// </summary>
internal class TextOptions
{
    public string Id { get; set; }

    public bool? Enabled { get; set; }
}
