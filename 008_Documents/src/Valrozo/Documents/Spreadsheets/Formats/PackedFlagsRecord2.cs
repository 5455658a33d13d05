/*
 * Reads two UInt32Fields and a BitField, then one 16-bit BitField that it splits into four
 * single-bit flags (bits 0 to 3) and a 12-bit value (bits 4 to 15), and finally a trailing
 * BitField. Render writes the three leading fields unchanged and repacks the flags and 12-bit
 * value into a new word built from 0. It then writes the trailing field, mirroring the read order.
 */
using System;

namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class PackedFlagsRecord2 : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field HeaderA;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field HeaderB;
        
        [FieldId(2)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField HeaderKind;
        
        /// <summary>
        /// The widths 1+1+1+1+12 add up to the 16 bits sliced in ReadBody, matching the FieldOrder
        /// of 2 on this first flag.
        /// </summary>
        [FieldId(3)]
        [FieldOrder(2)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag FlagOne;
        
        [FieldId(4)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag FlagTwo;
        
        [FieldId(5)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag FlagThree;
        
        [FieldId(6)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag FlagFour;
        
        [FieldId(7)]
        [FieldPosition(12)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField PackedBits;
        
        [FieldId(8)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField TrailingKind;
        
        public PackedFlagsRecord2(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
        
        public override void ReadBody(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader)
        {
            this.HeaderA = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(reader);
            this.HeaderB = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(reader);
            this.HeaderKind = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            // This word is read once and sliced, so the four flags and PackedBits share its bytes
            // instead of each reading their own.
            Valrozo.Documents.Spreadsheets.Formats.BitField bits = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            byte flagOne;
            bits.GetBits(out flagOne, 0, 1);
            this.FlagOne = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(new System.Nullable<byte>(flagOne));
            byte flagTwo;
            bits.GetBits(out flagTwo, 1, 1);
            this.FlagTwo = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(new System.Nullable<byte>(flagTwo));
            byte flagThree;
            bits.GetBits(out flagThree, 2, 1);
            this.FlagThree = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(new System.Nullable<byte>(flagThree));
            byte flagFour;
            bits.GetBits(out flagFour, 3, 1);
            this.FlagFour = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(new System.Nullable<byte>(flagFour));
            ushort packed;
            // Example, with bit 0 as the lowest: 0x0123 gives flags 1, 1, 0, 0 and PackedBits
            // 0x012, which is 18.
            bits.GetBits(out packed, 4, 12);
            this.PackedBits = new Valrozo.Documents.Spreadsheets.Formats.BitField(packed);
            this.TrailingKind = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
        }
        
        public override void Render(Valrozo.Documents.Spreadsheets.Formats.RecordStreamWriter writer)
        {
            writer.Write(this.HeaderA);
            writer.Write(this.HeaderB);
            writer.Write(this.HeaderKind);
            // Starting from a zero word keeps stale bits out. Every flag and PackedBits must hold
            // a value, or .Value.Value throws InvalidOperationException.
            Valrozo.Documents.Spreadsheets.Formats.BitField bits = new Valrozo.Documents.Spreadsheets.Formats.BitField(0);
            bits.SetBits(this.FlagOne.Value.Value, 0, 1);
            bits.SetBits(this.FlagTwo.Value.Value, 1, 1);
            bits.SetBits(this.FlagThree.Value.Value, 2, 1);
            bits.SetBits(this.FlagFour.Value.Value, 3, 1);
            bits.SetBits((uint)this.PackedBits.Value.Value, 4, 12);
            writer.Write(bits);
            // TrailingKind goes last, after the packed word, matching its place in ReadBody.
            writer.Write(this.TrailingKind);
        }
    }
}
