/// <summary>
/// Two optional unsigned values; either may be null independently.
/// </summary>
internal class UintRange
{
    public uint? First { get; set; }

    public uint? Second { get; set; }
}
