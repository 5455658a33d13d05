/*
 * Describes a shape block as annotated fields under FieldIds 0 to 23: six UInt32Fields, a 32-bit
 * group of bit flags, two more UInt32Fields, two VariableStrings and two DrawingContainers. Nine
 * untagged fields follow, holding nested records and values. The constructor only passes the
 * reader to the SizedRecord base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class ShapeBlockRecord : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field Header;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeFlags;
        
        [FieldId(2)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdOne;
        
        [FieldId(3)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdTwo;
        
        [FieldId(4)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdThree;
        
        [FieldId(5)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdFour;
        
        /// <summary>
        /// This group's FieldPosition widths, 1+1+1+1+2+1+1+1+1+1+1+20, add up to 32. That matches
        /// the FieldOrder of 4 on its first member, in the same way as the 32-bit groups in
        /// FlagsHeaderRecord and ShapePropertiesRecord.
        /// </summary>
        [FieldId(6)]
        [FieldOrder(4)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsConnectorFlag;
        
        [FieldId(7)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsSelected;
        
        [FieldId(8)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsVisible;
        
        [FieldId(9)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsGrouped;
        
        /// <summary>
        /// IsLinked takes two bit positions, the only flag wider than one before ExtraBits.
        /// </summary>
        [FieldId(10)]
        [FieldPosition(2)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsLinked;
        
        [FieldId(11)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsLockedFlag;
        
        [FieldId(12)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsFlipped;
        
        [FieldId(13)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsRotatedFlag;
        
        [FieldId(14)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsTextBoxFlag;
        
        [FieldId(15)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsHiddenFlag;
        
        [FieldId(16)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasAnchor;
        
        /// <summary>
        /// ExtraBits takes the last 20 positions of the group as a single BitFlag.
        /// </summary>
        [FieldId(17)]
        [FieldPosition(20)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag ExtraBits;
        
        [FieldId(18)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field GeometryBlock;
        
        [FieldId(19)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ClientBlock;
        
        [FieldId(20)]
        public Valrozo.Documents.Spreadsheets.Formats.VariableString ClientData;
        
        [FieldId(21)]
        public Valrozo.Documents.Spreadsheets.Formats.VariableString ClientText;
        
        /// <summary>
        /// Two DrawingContainers end the tagged fields, and each reads its own ShapeOptionsRecord
        /// and ChildRecordList2.
        /// </summary>
        [FieldId(22)]
        public Valrozo.Documents.Spreadsheets.Formats.DrawingContainer ShapeGroupHolder;
        
        [FieldId(23)]
        public Valrozo.Documents.Spreadsheets.Formats.DrawingContainer ChildGroupHolder;
        
        /// <summary>
        /// From here on the fields carry no FieldId, so they stay outside the numbered sequence 0
        /// to 23 above.
        /// </summary>
        public Valrozo.Documents.Spreadsheets.Formats.ShapeAnchorRecord AnchorRecord;
        
        public Valrozo.Documents.Spreadsheets.Formats.ChildRecordGroup ChildList;
        
        public Valrozo.Documents.Spreadsheets.Formats.SelectionGroup SelectionGroupField;
        
        public Valrozo.Documents.Spreadsheets.Formats.ArrayRecord SelectionArrayField;
        
        public Valrozo.Documents.Spreadsheets.Formats.OffsetRecord TailBlock;
        
        public Valrozo.Documents.Spreadsheets.Formats.VariableString TrailingData;
        
        public Valrozo.Documents.Spreadsheets.Formats.ShapePropertiesRecord PropertiesBlock;
        
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field TrailingId;
        
        public Valrozo.Documents.Spreadsheets.Formats.ShapeBlipRecord BlipBlock;
        
        public ShapeBlockRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
