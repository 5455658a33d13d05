/*
 * Holds the settings of one conditional formatting rule as a plain set of values with no logic:
 * each setter stores its value unchanged and each getter returns it. Every scalar member is
 * nullable and starts out null, so code that reads it can tell a value that was never set from
 * false or zero. IconSet, ColorScale and DataBar hold nested objects. None of them is created
 * here, so each stays null until a caller assigns one. DataBar's own value list is different,
 * because DataBar's constructor creates it.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class ConditionalFormattingRule
    {
        bool? _AboveAverage;
        bool? _Bottom;
        bool? _EqualAverage;
        int? _FormatId;
        ConditionalFormattingOperatorType? _Operator;
        bool? _Percent;
        /// <summary>
        /// No range check and no uniqueness check across rules is made here, so zero, negative and
        /// repeated values are all kept as given.
        /// </summary>
        int? _Priority;
        int? _Rank;
        int? _StdDev;
        bool? _StopIfTrue;
        /// <summary>
        /// Text and Formula are plain strings that are never parsed or checked here; null and empty
        /// are stored as is.
        /// </summary>
        string _Text;
        TimePeriodType? _TimePeriod;
        ConditionalFormatType? _Type;
        string _Formula;
        IconSet _IconSet;
        ColorScale _ColorScale;
        DataBar _DataBar;

        public bool? AboveAverage
        {
            get { return _AboveAverage; }
            set { _AboveAverage = value; }
        }

        public bool? Bottom
        {
            get { return _Bottom; }
            set { _Bottom = value; }
        }

        public bool? EqualAverage
        {
            get { return _EqualAverage; }
            set { _EqualAverage = value; }
        }

        public int? FormatId
        {
            get { return _FormatId; }
            set { _FormatId = value; }
        }

        public ConditionalFormattingOperatorType? Operator
        {
            get { return _Operator; }
            set { _Operator = value; }
        }

        public bool? Percent
        {
            get { return _Percent; }
            set { _Percent = value; }
        }

        public int? Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        public int? Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }

        public int? StdDev
        {
            get { return _StdDev; }
            set { _StdDev = value; }
        }

        public bool? StopIfTrue
        {
            get { return _StopIfTrue; }
            set { _StopIfTrue = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public TimePeriodType? TimePeriod
        {
            get { return _TimePeriod; }
            set { _TimePeriod = value; }
        }

        public ConditionalFormatType? Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string Formula
        {
            get { return _Formula; }
            set { _Formula = value; }
        }

        public IconSet IconSet
        {
            get { return _IconSet; }
            set { _IconSet = value; }
        }

        public ColorScale ColorScale
        {
            get { return _ColorScale; }
            set { _ColorScale = value; }
        }

        /// <summary>
        /// DataBar is a class, so the getter returns the same instance that was assigned. Editing
        /// its properties through this getter therefore changes the bar held by this rule.
        /// </summary>
        public DataBar DataBar
        {
            get { return _DataBar; }
            set { _DataBar = value; }
        }
    }
}
