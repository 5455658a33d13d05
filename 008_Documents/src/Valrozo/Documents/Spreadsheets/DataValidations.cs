/*
 * A List of DataValidation entries that also carries three nullable settings for the whole group.
 * These belong to the list object, not to any entry, and adding or removing entries does not
 * change them.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class DataValidations : List<DataValidation>
    {
        bool? _DisablePrompts;
        int? _XWindow;
        int? _YWindow;

        public bool? DisablePrompts
        {
            get { return _DisablePrompts; }
            set { _DisablePrompts = value; }
        }

        public int? XWindow
        {
            get { return _XWindow; }
            set { _XWindow = value; }
        }

        public int? YWindow
        {
            get { return _YWindow; }
            set { _YWindow = value; }
        }
    }
}
