/*
 * Splits a 32-bit UInt32Field into four single-bit flags at bits 0 to 3 and a 28-bit remainder at
 * bits 4 to 31, then reads a nested OptionsRecord2. Render rebuilds the same 32-bit word from zero
 * and writes it before the nested record, so reads and writes share one layout.
 */
using System;

namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class FlagsHeaderRecord : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        /// <summary>
        /// The FieldPosition widths of this group, 1+1+1+1+28, add up to the 32 bits unpacked in
        /// ReadBody.
        /// </summary>
        [FieldId(0)]
        [FieldOrder(4)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsSingle;
        
        [FieldId(1)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsGrouped;
        
        [FieldId(2)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsHidden;
        
        [FieldId(3)]
        [FieldPosition(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag IsLocked;
        
        [FieldId(4)]
        [FieldPosition(28)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ReservedBits;
        
        [FieldId(5)]
        public Valrozo.Documents.Spreadsheets.Formats.OptionsRecord2 OptionsBlock;
        
        public FlagsHeaderRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
        
        public override void ReadBody(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader)
        {
            // The whole word is read once and then sliced, so the flags consume no further bytes
            // from the reader.
            Valrozo.Documents.Spreadsheets.Formats.UInt32Field bits = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(reader);
            byte aByte;
            bits.GetBits(out aByte, 0, 1);
            this.IsSingle = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(new System.Nullable<byte>(aByte));
            byte aByte_1;
            bits.GetBits(out aByte_1, 1, 1);
            this.IsGrouped = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(new System.Nullable<byte>(aByte_1));
            byte aByte_2;
            bits.GetBits(out aByte_2, 2, 1);
            this.IsHidden = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(new System.Nullable<byte>(aByte_2));
            byte aByte_3;
            bits.GetBits(out aByte_3, 3, 1);
            this.IsLocked = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(new System.Nullable<byte>(aByte_3));
            // Example, with bit 0 as the lowest: a word of 0x25 gives IsSingle 1, IsGrouped 0,
            // IsHidden 1, IsLocked 0 and ReservedBits 2.
            uint aUInt32;
            bits.GetBits(out aUInt32, 4, 28);
            this.ReservedBits = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(aUInt32);
            this.OptionsBlock = new Valrozo.Documents.Spreadsheets.Formats.OptionsRecord2(reader);
        }
        
        public override void Render(Valrozo.Documents.Spreadsheets.Formats.RecordStreamWriter writer)
        {
            // Starting from 0 means only the five stored parts reach the output. Each .Value.Value
            // throws InvalidOperationException if that part holds no value.
            Valrozo.Documents.Spreadsheets.Formats.UInt32Field bits = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(0u);
            bits.SetBits(this.IsSingle.Value.Value, 0, 1);
            bits.SetBits(this.IsGrouped.Value.Value, 1, 1);
            bits.SetBits(this.IsHidden.Value.Value, 2, 1);
            bits.SetBits(this.IsLocked.Value.Value, 3, 1);
            bits.SetBits(this.ReservedBits.Value.Value, 4, 28);
            writer.Write(bits);
            this.OptionsBlock.Render(writer);
        }
    }
}
