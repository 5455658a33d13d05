/*
 * Carries a table's style name and four optional flags: column stripes, row stripes, first column
 * and last column. Properties are plain stores with no validation, so Name is not checked against
 * any style list. Each flag stays null until set, which keeps "not given" apart from false.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class TableStyleInfo
    {
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public Nullable<bool> ShowColumnStripes
        {
            get
            {
                return this._showColumnStripes;
            }
            set
            {
                this._showColumnStripes = value;
            }
        }

        public Nullable<bool> ShowFirstColumn
        {
            get
            {
                return this._showFirstColumn;
            }
            set
            {
                this._showFirstColumn = value;
            }
        }

        public Nullable<bool> ShowLastColumn
        {
            get
            {
                return this._showLastColumn;
            }
            set
            {
                this._showLastColumn = value;
            }
        }

        public Nullable<bool> ShowRowStripes
        {
            get
            {
                return this._showRowStripes;
            }
            set
            {
                this._showRowStripes = value;
            }
        }

        /// <summary>
        /// May be null or empty; nothing here rejects either value.
        /// </summary>
        string _name;

        Nullable<bool> _showColumnStripes;

        Nullable<bool> _showFirstColumn;

        Nullable<bool> _showLastColumn;

        Nullable<bool> _showRowStripes;
    }
}
