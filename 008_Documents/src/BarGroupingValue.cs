/// <summary>
/// Bar grouping modes, each carrying its XML token through EnumValue, such as percentStacked or
/// clustered.
/// </summary>
internal enum BarGroupingValue
{
    [EnumValue("percentStacked")]
    PercentStacked = 0,

    [EnumValue("clustered")]
    Clustered = 1,

    [EnumValue("standard")]
    Standard = 2,

    [EnumValue("stacked")]
    Stacked = 3,
}
