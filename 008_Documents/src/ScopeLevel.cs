/// <summary>
/// Three tokens numbered 0 to 2 in the order none, small, all. The tokens "all" and "none" recur in
/// SelectionScope, where All is 1 rather than 2.
/// </summary>
enum ScopeLevel
{
    [EnumValue("all")]
    All = 2,
    [EnumValue("none")]
    None = 0,
    [EnumValue("small")]
    Small = 1,
}
