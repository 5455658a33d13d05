/// <summary>
/// Three limit tokens. Ignore is 0, AtMost 1 and AtLeast 2.
/// </summary>
internal enum OperatorLimit
{
    [EnumValue("atLeast")]
    AtLeast = 2,
    [EnumValue("atMost")]
    AtMost = 1,
    [EnumValue("ignore")]
    Ignore = 0
}
