/// <summary>
/// The typed value under the spellings the chart readers use (Get, GetInnerValue).
/// </summary>
internal static class ChartValueSpellings
{
    public static T Get<T>(this SimpleValue<T> value) where T : struct
    {
        return value.a();
    }

    public static T GetInnerValue<T>(this SimpleValue<T> value) where T : struct
    {
        return value.a();
    }
}
