/*
 * Four element kinds with EnumValue texts: Series is 0, Category 1, SeriesEl 2 and CategoryEl 3.
 */
using System.ComponentModel;
internal enum DataElementKind
{
    [EnumValue("category")]
    Category = 1,

    [EnumValue("categoryEl")]
    CategoryEl = 3,

    [EnumValue("series")]
    Series = 0,

    [EnumValue("seriesEl")]
    SeriesEl = 2,
}
