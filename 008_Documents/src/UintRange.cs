/// <summary>
/// Two optional unsigned values; either may be null independently.
/// </summary>
internal class UintRange
{
    public uint? First { get; set; }

    public uint? Second { get; set; }

    // First and Second under the converters' spellings.
    public uint? a() { return this.First; }

    public void a(uint? value) { this.First = value; }

    public uint? b() { return this.Second; }

    public void b(uint? value) { this.Second = value; }
}
