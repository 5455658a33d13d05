/*
 * Describes shape properties as annotated fields under FieldIds 0 to 22: two UInt32Fields, a
 * 32-bit group of flags and an 8-bit group of flags. These are followed by a BitFlag, a BitField,
 * a StoredValue, a VariableString and a UInt32Field. The constructor only passes the reader to the
 * SizedRecord base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class ShapePropertiesRecord : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field Flags1;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field Flags2;
        
        /// <summary>
        /// The widths 1+1+1+2+1+1+1+24 add up to 32 for the group that this FieldOrder of 4 opens.
        /// </summary>
        [FieldId(2)]
        [FieldOrder(4)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsBackground;
        
        [FieldId(3)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsFilled;
        
        [FieldId(4)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsLine;
        
        /// <summary>
        /// IsShadow spans two positions, so, counting widths from 0, it covers 3 and 4, and
        /// IsTextBox starts at 5.
        /// </summary>
        [FieldId(5)]
        [FieldPosition(2)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsShadow;
        
        [FieldId(6)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsTextBox;
        
        [FieldId(7)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsHiddenShape;
        
        [FieldId(8)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsGroupShape;
        
        /// <summary>
        /// ExtendedFlags fills the remaining 24 positions, 8 to 31, as a UInt32Field.
        /// </summary>
        [FieldId(9)]
        [FieldPosition(24)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ExtendedFlags;
        
        /// <summary>
        /// A second group opens here with FieldOrder 1; its eight one-bit flags, ids 10 to 17, add
        /// up to 8.
        /// </summary>
        [FieldId(10)]
        [FieldOrder(1)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsRotated;
        
        [FieldId(11)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsFlipH;
        
        [FieldId(12)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsFlipV;
        
        [FieldId(13)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsConnector;
        
        [FieldId(14)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsPicture;
        
        [FieldId(15)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsMaster;
        
        [FieldId(16)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsDeleted;
        
        [FieldId(17)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsLockedShape;
        
        /// <summary>
        /// IsAnchored has no FieldPosition, so it sits outside both bit groups.
        /// </summary>
        [FieldId(18)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsAnchored;
        
        [FieldId(19)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField TextBlock;
        
        [FieldId(20)]
        public Valrozo.Documents.Spreadsheets.Formats.StoredValue Geometry;
        
        [FieldId(21)]
        public Valrozo.Documents.Spreadsheets.Formats.VariableString Blip;
        
        [FieldId(22)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ExtraFlags;
        
        public ShapePropertiesRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
