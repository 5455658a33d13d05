/// <summary>
/// Pairs a value provider with the name and numeric code it is registered under.
/// </summary>
struct TypeEntry
{
    internal IValueProvider Creator;
    internal string Name;
    internal int Code;
    internal TypeEntry(IValueProvider creator, string name, int code)
    {
        Creator = creator;
        this.Name = name;
        Code = code;
    }
}
