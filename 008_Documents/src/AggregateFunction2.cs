/// <summary>The values of the function attribute of DataConsolidateElement (tokens as the schema spells them).</summary>
internal enum AggregateFunction2
{
    [EnumValue("average")]
    Average = 0,

    [EnumValue("count")]
    Count = 1,

    [EnumValue("countNums")]
    CountNumbers = 2,

    [EnumValue("max")]
    Maximum = 3,

    [EnumValue("min")]
    Minimum = 4,

    [EnumValue("product")]
    Product = 5,

    [EnumValue("stdDev")]
    StandardDeviation = 6,

    [EnumValue("stdDevp")]
    StandardDeviationP = 7,

    [EnumValue("sum")]
    Sum = 8,

    [EnumValue("var")]
    Variance = 9,

    [EnumValue("varp")]
    VarianceP = 10,
}
