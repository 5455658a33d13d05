/// <summary>
/// Two order tokens, with MaxMin as 0 and MinMax as 1.
/// </summary>
internal enum MinMaxOrder
{
    [EnumValue("maxMin")]
    MaxMin = 0,
    [EnumValue("minMax")]
    MinMax = 1
}
