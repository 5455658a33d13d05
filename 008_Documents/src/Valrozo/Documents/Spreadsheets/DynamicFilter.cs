/*
 * Holds a dynamic filter's settings: a type plus a value and a maximum, each kept both as a double
 * and as a DateTime. The two forms are independent fields: setting Val does not change ValIso, and
 * nothing checks that Val is below MaxVal.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class DynamicFilter
    {
        double? _MaxVal;
        DateTime? _MaxValIso;
        DynamicFilterType? _Type;
        double? _Val;
        DateTime? _ValIso;

        public double? MaxVal
        {
            get { return _MaxVal; }
            set { _MaxVal = value; }
        }

        public DateTime? MaxValIso
        {
            get { return _MaxValIso; }
            set { _MaxValIso = value; }
        }

        public DynamicFilterType? Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public double? Val
        {
            get { return _Val; }
            set { _Val = value; }
        }

        public DateTime? ValIso
        {
            get { return _ValIso; }
            set { _ValIso = value; }
        }
    }
}
