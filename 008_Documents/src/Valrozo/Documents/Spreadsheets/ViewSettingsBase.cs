/*
 * Holds two nullable view settings, an enabled flag and a Toggle kind, both null until set.
 */
namespace Valrozo.Documents.Spreadsheets
{
    internal abstract class ViewSettingsBase
    {
        private bool? isEnabled;

        public bool? IsEnabled { get { return isEnabled; } set { isEnabled = value; } }

        private Toggle? kind;

        internal Toggle? Kind { get { return kind; } set { kind = value; } }

    }
}
