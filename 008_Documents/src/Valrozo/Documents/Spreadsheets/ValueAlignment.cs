namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Adds nothing; the settings of a totals-row formula keep their null defaults.
    /// </summary>
    internal class ValueAlignment : ViewSettingsBase
    {
        public ValueAlignment()
        {
        }
    }
}
