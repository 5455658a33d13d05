/// <summary>
/// C# names cannot start with a digit, so texts 1D and 2D map to OneD and TwoD.
/// </summary>
internal enum DimensionKind
{
    [EnumValue("1D")]
    OneD = 0,

    [EnumValue("2D")]
    TwoD = 1,
}
