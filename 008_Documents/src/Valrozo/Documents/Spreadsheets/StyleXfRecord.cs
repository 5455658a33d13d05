/*
 * Reads and writes a style format record. It holds a header, font and format indexes, and a 16-bit
 * word packing four one-bit flags with a 12-bit parent index, followed by an embedded CellFormat2.
 * ReadBody records where the record began and, once the nested block is consumed, stores the byte
 * span as the size. Render replays the same order but writes RecordType and RecordSize as held.
 * InitializeDefaults exposes all ten parts, the nested format included, through descriptors bound
 * to the private accessors.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    internal class StyleXfRecord : BiffRecordSpecification
    {
        /// <summary>
        /// Carries no FieldId attribute. It is reached as descriptor 9, which is registered as a
        /// PrimaryKeyFieldDescriptor.
        /// </summary>
        public CellFormat2 CellXf;

        [FieldId(2UL)]
        public BitField FontIndex;

        [FieldId(3UL)]
        public BitField FormatIndex;

        [FieldPosition(1u)]
        [FieldId(4UL)]
        [FieldOrder(2u)]
        public BitFlag Locked;

        [FieldId(5UL)]
        [FieldPosition(1u)]
        public BitFlag Hidden;

        [FieldPosition(1u)]
        [FieldId(6UL)]
        public BitFlag Style;

        [FieldPosition(1u)]
        [FieldId(7UL)]
        public BitFlag PrefixFlag;

        /// <summary>
        /// Takes the top 12 bits of the packed word, so it holds 0 to 4095.
        /// </summary>
        [FieldId(8UL)]
        [FieldPosition(12u)]
        public BitField ParentXf;

        public StyleXfRecord()
        {
        }

        public StyleXfRecord(RecordReader reader) : base(reader)
        {
        }

        public override void ReadBody(RecordReader reader)
        {
            // The offset is captured before any read so that SetSize below measures the whole
            // record, header included.
            SetOffset(reader.GetPosition());
            RecordType = new BitField(reader);
            RecordSize = new BitField(reader);
            FontIndex = new BitField(reader);
            FormatIndex = new BitField(reader);
            // Bits 0–3 hold the four flags and bits 4–15 hold ParentXf: 1+1+1+1+12 = 16 bits.
            BitField bitField = new BitField(reader);
            byte field1;
            bitField.GetBits(out field1, 0, 1);
            Locked = new BitFlag(field1);
            byte field2;
            bitField.GetBits(out field2, 1, 1);
            Hidden = new BitFlag(field2);
            byte field3;
            bitField.GetBits(out field3, 2, 1);
            Style = new BitFlag(field3);
            byte field4;
            bitField.GetBits(out field4, 3, 1);
            PrefixFlag = new BitFlag(field4);
            // A ushort is needed here because 12 bits do not fit in a byte.
            ushort field5;
            bitField.GetBits(out field5, 4, 12);
            ParentXf = new BitField(field5);
            // Built from the same reader, so it continues right after the packed word. It must
            // remain the last read before the size is taken.
            CellXf = new CellFormat2(reader);
            // Example: starting at position 100 and ending at 124 stores a size of 24.
            SetSize(reader.GetPosition() - GetOffset());
        }

        public override void Render(RecordStreamWriter writer)
        {
            // RecordType and RecordSize are written as held; nothing in Render recomputes them.
            writer.Write(RecordType);
            writer.Write(RecordSize);
            writer.Write(FontIndex);
            writer.Write(FormatIndex);
            BitField bitField = new BitField(0);
            bitField.SetBits(Locked.Value().Value, 0, 1);
            bitField.SetBits(Hidden.Value().Value, 1, 1);
            bitField.SetBits(Style.Value().Value, 2, 1);
            bitField.SetBits(PrefixFlag.Value().Value, 3, 1);
            // ParentXf's value is cast to uint for SetBits, and its slot at bits 4–15 has room for
            // 12 bits.
            bitField.SetBits((uint)ParentXf.Value().Value, 4, 12);
            writer.Write(bitField);
            // The nested format writes itself last, matching its place in ReadBody.
            CellXf.Render(writer);
        }

        public override void InitializeDefaults()
        {
            // Ten descriptors, indexes 0–9. The flag and parent entries carry an Index4 width
            // (One, or Twelve for ixfParent) matching their FieldPosition. Only fLocked, the first
            // field in the packed word, also gets ErrorCode.Default.
            FieldDescriptor[] fieldDescriptors = new FieldDescriptor[10];
            fieldDescriptors[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType));
            fieldDescriptors[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize));
            fieldDescriptors[2] = new FieldDescriptor("ifnt", "ifnt", 2, typeof(BitField), new NotifyEventHandler(SetFontIndex), new ComputeDelegate(GetFontIndex));
            fieldDescriptors[3] = new FieldDescriptor("ifmt", "ifmt", 3, typeof(BitField), new NotifyEventHandler(SetFormatIndex), new ComputeDelegate(GetFormatIndex));
            fieldDescriptors[4] = new FieldDescriptor("fLocked", "fLocked", 4, typeof(BitFlag), new Nullable<Index4>(Index4.One), new Nullable<ErrorCode>(ErrorCode.Default), new NotifyEventHandler(SetLocked), new ComputeDelegate(GetLocked));
            fieldDescriptors[5] = new FieldDescriptor("fHidden", "fHidden", 5, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetHidden), new ComputeDelegate(GetHidden));
            fieldDescriptors[6] = new FieldDescriptor("fStyle", "fStyle", 6, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetStyle), new ComputeDelegate(GetStyle));
            fieldDescriptors[7] = new FieldDescriptor("f123Prefix", "f123Prefix", 7, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetPrefixFlag), new ComputeDelegate(GetPrefixFlag));
            fieldDescriptors[8] = new FieldDescriptor("ixfParent", "ixfParent", 8, typeof(BitField), new Nullable<Index4>(Index4.Twelve), new NotifyEventHandler(SetParentXf), new ComputeDelegate(GetParentXf));
            fieldDescriptors[9] = new PrimaryKeyFieldDescriptor("Data.cellxf", "Data.cellxf", 9, typeof(CellFormat2), new NotifyEventHandler(SetCellXf), new ComputeDelegate(GetCellXf));

            base.SetAnnotations(fieldDescriptors);
        }

        private void SetRecordType(object value)
        {
            RecordType = (BitField)value;
        }

        private object GetRecordType()
        {
            return RecordType;
        }

        private void SetRecordSize(object value)
        {
            RecordSize = (BitField)value;
        }

        private object GetRecordSize()
        {
            return RecordSize;
        }

        private void SetFontIndex(object value)
        {
            FontIndex = (BitField)value;
        }

        private object GetFontIndex()
        {
            return FontIndex;
        }

        private void SetFormatIndex(object value)
        {
            FormatIndex = (BitField)value;
        }

        private object GetFormatIndex()
        {
            return FormatIndex;
        }

        /// <summary>
        /// Bound to descriptor 4, fLocked; Render places the stored value at bit 0. A value of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        private void SetLocked(object value)
        {
            Locked = (BitFlag)value;
        }

        private object GetLocked()
        {
            return Locked;
        }

        private void SetHidden(object value)
        {
            Hidden = (BitFlag)value;
        }

        private object GetHidden()
        {
            return Hidden;
        }

        private void SetStyle(object value)
        {
            Style = (BitFlag)value;
        }

        private object GetStyle()
        {
            return Style;
        }

        private void SetPrefixFlag(object value)
        {
            PrefixFlag = (BitFlag)value;
        }

        private object GetPrefixFlag()
        {
            return PrefixFlag;
        }

        private void SetParentXf(object value)
        {
            ParentXf = (BitField)value;
        }

        private object GetParentXf()
        {
            return ParentXf;
        }

        /// <summary>
        /// Bound to descriptor 9. Render calls Render on whatever is stored here, and a value of
        /// another type throws InvalidCastException.
        /// </summary>
        private void SetCellXf(object value)
        {
            CellXf = (CellFormat2)value;
        }

        private object GetCellXf()
        {
            return CellXf;
        }
    }
}
