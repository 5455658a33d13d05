/// <summary>
/// Two page orders, with DownThenOver as 0 and OverThenDown as 1.
/// </summary>
internal enum PageOrder2
{
    [EnumValue("downThenOver")]
    DownThenOver = 0,
    [EnumValue("overThenDown")]
    OverThenDown = 1
}
