/// <summary>
/// Two plain members, with Off as 0 and On as 1.
/// </summary>
internal enum Toggle5
{
    Off = 0,
    On = 1
}
