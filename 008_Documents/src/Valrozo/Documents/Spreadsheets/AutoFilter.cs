/*
 * Holds an auto-filter's reference string together with one sort state and one filter column.
 * Every property is a plain getter and setter with no validation or change notification, so any
 * value, including null, is stored exactly as given.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class AutoFilter
    {
        public string Reference
        {
            get
            {
                return this._reference;
            }
            set
            {
                this._reference = value;
            }
        }

        public SortState SortState
        {
            get
            {
                return this._sortState;
            }
            set
            {
                this._sortState = value;
            }
        }

        public FilterColumn FilterColumn
        {
            get
            {
                return this._filterColumn;
            }
            set
            {
                this._filterColumn = value;
            }
        }

        string _reference;

        SortState _sortState;

        FilterColumn _filterColumn;
    }
}
