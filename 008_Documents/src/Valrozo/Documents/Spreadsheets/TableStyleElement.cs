/*
 * Stores three optional settings of a table style element: a format id, a size and a style type.
 * Each is nullable so that an unset value stays distinct from zero. Setters store values as given,
 * with no range or consistency checks.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class TableStyleElement
    {
        public Nullable<int> FormatId
        {
            get
            {
                return this._formatId;
            }
            set
            {
                this._formatId = value;
            }
        }

        public Nullable<int> Size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }

        public Nullable<TableStyleType> Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        Nullable<int> _formatId;

        Nullable<int> _size;

        Nullable<TableStyleType> _type;
    }
}
