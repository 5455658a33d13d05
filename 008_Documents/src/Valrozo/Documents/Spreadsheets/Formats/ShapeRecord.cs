/*
 * Describes a shape as annotated fields under FieldIds 0 to 31: six UInt32Fields, two BitFields
 * and then two 16-bit groups of bit flags. Thirteen untagged fields follow, holding values and
 * nested records such as ShapeBlockRecord, TextRecordPair, AnchorRecordPair and PropertyPairList.
 * The constructor only passes the reader to the SizedRecord base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class ShapeRecord : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdA;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdB;
        
        /// <summary>
        /// FieldIds jump from 1 to 3 here, and no field in this class uses id 2.
        /// </summary>
        [FieldId(3)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdC;
        
        [FieldId(4)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdD;
        
        [FieldId(5)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdE;
        
        [FieldId(6)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeIdF;
        
        /// <summary>
        /// GroupKind and GroupSize, ids 7 and 8, sit between the id fields and the first flag
        /// group.
        /// </summary>
        [FieldId(7)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField GroupKind;
        
        [FieldId(8)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField GroupSize;
        
        /// <summary>
        /// The first 16-bit group is ids 9 to 24, sixteen one-bit flags; 16 × 1 = 16 bits, matching
        /// the FieldOrder of 2.
        /// </summary>
        [FieldId(9)]
        [FieldPosition(1)]
        [FieldOrder(2)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasFill;
        
        [FieldId(10)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasLine;
        
        [FieldId(11)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasShadow;
        
        [FieldId(12)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasText;
        
        [FieldId(13)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasBlip;
        
        [FieldId(14)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasPicture;
        
        [FieldId(15)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasGroup;
        
        [FieldId(16)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasAnchorFlag;
        
        [FieldId(17)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasConnector;
        
        [FieldId(18)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasRotation;
        
        [FieldId(19)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasFlip;
        
        [FieldId(20)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasEffects;
        
        [FieldId(21)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasGeometry;
        
        [FieldId(22)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasHidden;
        
        [FieldId(23)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasLocked;
        
        [FieldId(24)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasSelection;
        
        /// <summary>
        /// The second 16-bit group also opens with FieldOrder 2: HasTextRange takes 4 positions,
        /// the next five flags take 1 each and HasExtended takes 7, so 4+5+7 = 16.
        /// </summary>
        [FieldId(25)]
        [FieldOrder(2)]
        [FieldPosition(4)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasTextRange;
        
        [FieldId(26)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasBackground;
        
        [FieldId(27)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasMaster;
        
        [FieldId(28)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasFormula;
        
        [FieldId(29)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasComment;
        
        [FieldId(30)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasProtection;
        
        /// <summary>
        /// HasExtended spans the last 7 positions of the second group as a single BitFlag.
        /// </summary>
        [FieldId(31)]
        [FieldPosition(7)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag HasExtended;
        
        /// <summary>
        /// From here on the fields carry no FieldId, so they stay outside the numbered sequence 0
        /// to 31.
        /// </summary>
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeProperties;
        
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeBounds;
        
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeOffsets;
        
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeExtents;
        
        public Valrozo.Documents.Spreadsheets.Formats.ByteArrayValue ShapeText;
        
        public Valrozo.Documents.Spreadsheets.Formats.VariableString ShapeClient;
        
        public Valrozo.Documents.Spreadsheets.Formats.BitField ShapeKind;
        
        public Valrozo.Documents.Spreadsheets.Formats.VariableString ShapeBlock;
        
        public Valrozo.Documents.Spreadsheets.Formats.VariableString ShapeTrailer;
        
        /// <summary>
        /// ShapeBlockBody nests a full ShapeBlockRecord, with its own 32-bit flag group and
        /// DrawingContainers.
        /// </summary>
        public Valrozo.Documents.Spreadsheets.Formats.ShapeBlockRecord ShapeBlockBody;
        
        public Valrozo.Documents.Spreadsheets.Formats.TextRecordPair TextPair;
        
        /// <summary>
        /// AnchorPair and TextPair have the same layout: a BitField kind plus a ByteArrayValue
        /// body.
        /// </summary>
        public Valrozo.Documents.Spreadsheets.Formats.AnchorRecordPair AnchorPair;
        
        public Valrozo.Documents.Spreadsheets.Formats.PropertyPairList PropertyPairs;
        
        public ShapeRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
