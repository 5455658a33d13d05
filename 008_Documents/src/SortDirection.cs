/// <summary>
/// Three tokens numbered 0 to 2. Self is 0 and therefore the default, then Ch is 1 and Des is 2.
/// </summary>
enum SortDirection
{
    [EnumValue("ch")]
    Ch = 1,
    [EnumValue("des")]
    Des = 2,
    [EnumValue("self")]
    Self = 0,
}
