using Valrozo.Documents.Drawing.Charts;

/// <summary>
/// Readers under the spellings some chart readers call them by.
/// </summary>
internal partial class ChartSerializer
{
    /// <summary>varyColors read by the bool reader's name: the same as ReadFlag.</summary>
    public static void ReadBoolValue(VaryColorsElement element, out System.Nullable<bool> value)
    {
        ReadFlag(element, out value);
    }
}
