/*
 * Holds data bar settings: two optional lengths, a show-value flag, a color and a value-object
 * list. The constructor is the only place that creates the list, so a new DataBar never has it
 * null. Its setter is internal, so code outside this assembly can use the instance it gets but
 * cannot replace it.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class DataBar
    {
        public DataBar()
        {
            _ConditionalFormatValueObjects = new ConditionalFormatValueObjects();
        }

        int? _MaxLength;
        int? _MinLength;
        bool? _ShowValue;
        ConditionalFormatValueObjects _ConditionalFormatValueObjects;
        Color _Color;

        public int? MaxLength
        {
            get { return _MaxLength; }
            set { _MaxLength = value; }
        }

        /// <summary>
        /// MinLength and MaxLength are not checked against each other, so a minimum above the
        /// maximum is stored as given.
        /// </summary>
        public int? MinLength
        {
            get { return _MinLength; }
            set { _MinLength = value; }
        }

        public bool? ShowValue
        {
            get { return _ShowValue; }
            set { _ShowValue = value; }
        }

        public ConditionalFormatValueObjects ConditionalFormatValueObjects
        {
            get { return _ConditionalFormatValueObjects; }
            internal set { _ConditionalFormatValueObjects = value; }
        }

        public Color Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
    }
}
