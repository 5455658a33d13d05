/*
 * Concrete view settings that add nothing to the base; both values start null.
 */
namespace Valrozo.Documents.Spreadsheets
{
    internal class DefaultViewSettings : ViewSettingsBase
    {
        public DefaultViewSettings()
        {
        }
    }
}
