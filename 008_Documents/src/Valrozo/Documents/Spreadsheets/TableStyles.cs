/*
 * A list of TableStyle entries that also carries two default style names, one for pivot styles and
 * one for table styles. Both names are free strings and are not checked against the entries in the
 * list.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class TableStyles : List<TableStyle>
    {
        public string DefaultPivotStyle
        {
            get
            {
                return this._defaultPivotStyle;
            }
            set
            {
                this._defaultPivotStyle = value;
            }
        }

        public string DefaultTableStyle
        {
            get
            {
                return this._defaultTableStyle;
            }
            set
            {
                this._defaultTableStyle = value;
            }
        }

        string _defaultPivotStyle;

        string _defaultTableStyle;
    }
}
