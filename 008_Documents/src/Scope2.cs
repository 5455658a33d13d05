/// <summary>
/// Three plain members numbered 0 to 2, with no tokens attached.
/// </summary>
internal enum Scope2
{
    Scope0 = 0,
    Scope1 = 1,
    Scope22 = 2
}
