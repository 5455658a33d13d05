/*
 * Reads and writes a sheet options record made of a header and one 16-bit word holding thirteen
 * bit fields. ReadBody reads RecordType and RecordSize, then slices the word with GetBits. Render
 * notes the writer's offset, writes the header as held, and rebuilds the word from zero with
 * SetBits. Reserved1, Reserved2 and Unused are read and written like the other fields, so every
 * bit of the word comes back out. InitializeDefaults registers fifteen descriptors whose delegates
 * route through the private Set and Get pairs, so each field can be read or replaced by descriptor
 * index.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// FieldPosition on each flag equals its bit width in the word, and FieldId equals its
    /// descriptor index. Only ShowAutoBreaks, the field at bit 0, carries FieldOrder(2).
    /// </summary>
    internal class WsBoolRecord : BiffRecordSpecification
    {
        /// <summary>
        /// Bit 0 of the word.
        /// </summary>
        [FieldOrder(2u)]
        [FieldId(2UL)]
        [FieldPosition(1u)]
        public BitFlag ShowAutoBreaks;

        /// <summary>
        /// Three bits, 1–3, kept as read and written back.
        /// </summary>
        [FieldId(3UL)]
        [FieldPosition(3u)]
        public BitFlag Reserved1;

        /// <summary>
        /// Bits 4–7 hold Dialog, ApplyStyles, RowSumsBelow and ColSumsRight, one bit each, which
        /// completes the low byte.
        /// </summary>
        [FieldId(4UL)]
        [FieldPosition(1u)]
        public BitFlag Dialog;

        [FieldId(5UL)]
        [FieldPosition(1u)]
        public BitFlag ApplyStyles;

        [FieldId(6UL)]
        [FieldPosition(1u)]
        public BitFlag RowSumsBelow;

        [FieldId(7UL)]
        [FieldPosition(1u)]
        public BitFlag ColSumsRight;

        /// <summary>
        /// Bit 8, the first bit of the high byte.
        /// </summary>
        [FieldId(8UL)]
        [FieldPosition(1u)]
        public BitFlag FitToPage;

        [FieldId(9UL)]
        [FieldPosition(1u)]
        public BitFlag Reserved2;

        /// <summary>
        /// Two bits, 10–11, kept as read so they reappear on render.
        /// </summary>
        [FieldId(10UL)]
        [FieldPosition(2u)]
        public BitFlag Unused;

        /// <summary>
        /// Bits 12–15 hold SyncHoriz, SyncVert, AltExprEval and AltFormulaEntry, one bit each. The
        /// widths add up to 1+3+1+1+1+1+1+1+2+1+1+1+1 = 16.
        /// </summary>
        [FieldId(11UL)]
        [FieldPosition(1u)]
        public BitFlag SyncHoriz;

        [FieldId(12UL)]
        [FieldPosition(1u)]
        public BitFlag SyncVert;

        [FieldId(13UL)]
        [FieldPosition(1u)]
        public BitFlag AltExprEval;

        [FieldId(14UL)]
        [FieldPosition(1u)]
        public BitFlag AltFormulaEntry;

        /// <summary>
        /// Leaves every field at its default; nothing is read from a stream.
        /// </summary>
        public WsBoolRecord()
        {
        }

        /// <summary>
        /// Forwards the reader to the base constructor without assigning any field here.
        /// </summary>
        public WsBoolRecord(RecordReader reader) : base(reader)
        {
        }

        public override void InitializeDefaults()
        {
            // Fifteen entries: the two header fields, then the thirteen flags. Each flag has an
            // Index4 width equal to its bit count: Three for reserved1, Two for unused and One for
            // the rest. Only fShowAutoBreaks adds ErrorCode.Default.
            FieldDescriptor[] fieldDescriptors = new FieldDescriptor[15];
            fieldDescriptors[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType));
            fieldDescriptors[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize));
            fieldDescriptors[2] = new FieldDescriptor("fShowAutoBreaks", "fShowAutoBreaks", 2, typeof(BitFlag), new Nullable<Index4>(Index4.One), new Nullable<ErrorCode>(ErrorCode.Default), new NotifyEventHandler(SetShowAutoBreaks), new ComputeDelegate(GetShowAutoBreaks));
            fieldDescriptors[3] = new FieldDescriptor("reserved1", "reserved1", 3, typeof(BitFlag), new Nullable<Index4>(Index4.Three), new NotifyEventHandler(SetReserved1), new ComputeDelegate(GetReserved1));
            fieldDescriptors[4] = new FieldDescriptor("fDialog", "fDialog", 4, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetDialog), new ComputeDelegate(GetDialog));
            fieldDescriptors[5] = new FieldDescriptor("fApplyStyles", "fApplyStyles", 5, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetApplyStyles), new ComputeDelegate(GetApplyStyles));
            fieldDescriptors[6] = new FieldDescriptor("fRowSumsBelow", "fRowSumsBelow", 6, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetRowSumsBelow), new ComputeDelegate(GetRowSumsBelow));
            fieldDescriptors[7] = new FieldDescriptor("fColSumsRight", "fColSumsRight", 7, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetColSumsRight), new ComputeDelegate(GetColSumsRight));
            fieldDescriptors[8] = new FieldDescriptor("fFitToPage", "fFitToPage", 8, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetFitToPage), new ComputeDelegate(GetFitToPage));
            fieldDescriptors[9] = new FieldDescriptor("reserved2", "reserved2", 9, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetReserved2), new ComputeDelegate(GetReserved2));
            fieldDescriptors[10] = new FieldDescriptor("unused", "unused", 10, typeof(BitFlag), new Nullable<Index4>(Index4.Two), new NotifyEventHandler(SetUnused), new ComputeDelegate(GetUnused));
            fieldDescriptors[11] = new FieldDescriptor("fSyncHoriz", "fSyncHoriz", 11, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetSyncHoriz), new ComputeDelegate(GetSyncHoriz));
            fieldDescriptors[12] = new FieldDescriptor("fSyncVert", "fSyncVert", 12, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetSyncVert), new ComputeDelegate(GetSyncVert));
            fieldDescriptors[13] = new FieldDescriptor("fAltExprEval", "fAltExprEval", 13, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetAltExprEval), new ComputeDelegate(GetAltExprEval));
            fieldDescriptors[14] = new FieldDescriptor("fAltFormulaEntry", "fAltFormulaEntry", 14, typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(SetAltFormulaEntry), new ComputeDelegate(GetAltFormulaEntry));

            base.SetAnnotations(fieldDescriptors);
        }

        /// <summary>
        /// Reads the header and then the packed word. Unlike Render, it records no offset.
        /// </summary>
        public override void ReadBody(RecordReader reader)
        {
            RecordType = new BitField(reader);
            RecordSize = new BitField(reader);
            // Example: a word of 0x04C1 sets ShowAutoBreaks (bit 0), RowSumsBelow (bit 6) and
            // ColSumsRight (bit 7) to 1, and Unused (bits 10–11) to 1. All other fields are 0.
            BitField bitField = new BitField(reader);
            byte field1;
            bitField.GetBits(out field1, 0, 1);
            ShowAutoBreaks = new BitFlag(field1);
            byte field2;
            // Reserved1 gets the 3-bit value at bits 1–3, from 0 to 7, not a single flag.
            bitField.GetBits(out field2, 1, 3);
            Reserved1 = new BitFlag(field2);
            byte field3;
            bitField.GetBits(out field3, 4, 1);
            Dialog = new BitFlag(field3);
            byte field4;
            bitField.GetBits(out field4, 5, 1);
            ApplyStyles = new BitFlag(field4);
            byte field5;
            bitField.GetBits(out field5, 6, 1);
            RowSumsBelow = new BitFlag(field5);
            byte field6;
            bitField.GetBits(out field6, 7, 1);
            ColSumsRight = new BitFlag(field6);
            byte field7;
            bitField.GetBits(out field7, 8, 1);
            FitToPage = new BitFlag(field7);
            byte field8;
            bitField.GetBits(out field8, 9, 1);
            Reserved2 = new BitFlag(field8);
            byte field9;
            // Two bits read as one value from 0 to 3.
            bitField.GetBits(out field9, 10, 2);
            Unused = new BitFlag(field9);
            byte field10;
            bitField.GetBits(out field10, 12, 1);
            SyncHoriz = new BitFlag(field10);
            byte field11;
            bitField.GetBits(out field11, 13, 1);
            SyncVert = new BitFlag(field11);
            byte field12;
            bitField.GetBits(out field12, 14, 1);
            AltExprEval = new BitFlag(field12);
            byte field13;
            bitField.GetBits(out field13, 15, 1);
            AltFormulaEntry = new BitFlag(field13);
        }

        /// <summary>
        /// Starts the word at 0, so each bit comes only from the fields. With no field changed, the
        /// 0x04C1 example is rebuilt exactly.
        /// </summary>
        public override void Render(RecordStreamWriter writer)
        {
            // Taken before the header is written, so the offset marks the record's first byte.
            SetOffset((ulong)writer.GetOffset());
            writer.Write(RecordType);
            writer.Write(RecordSize);
            BitField bitField = new BitField(0);
            bitField.SetBits(ShowAutoBreaks.Value().Value, 0, 1);
            // Reserved1's 3 bits go back to bits 1–3 as read.
            bitField.SetBits(Reserved1.Value().Value, 1, 3);
            bitField.SetBits(Dialog.Value().Value, 4, 1);
            bitField.SetBits(ApplyStyles.Value().Value, 5, 1);
            bitField.SetBits(RowSumsBelow.Value().Value, 6, 1);
            bitField.SetBits(ColSumsRight.Value().Value, 7, 1);
            bitField.SetBits(FitToPage.Value().Value, 8, 1);
            bitField.SetBits(Reserved2.Value().Value, 9, 1);
            // Unused goes back to bits 10–11 as read.
            bitField.SetBits(Unused.Value().Value, 10, 2);
            bitField.SetBits(SyncHoriz.Value().Value, 12, 1);
            bitField.SetBits(SyncVert.Value().Value, 13, 1);
            bitField.SetBits(AltExprEval.Value().Value, 14, 1);
            bitField.SetBits(AltFormulaEntry.Value().Value, 15, 1);
            writer.Write(bitField);
        }

        /// <summary>
        /// Every setter below casts from object, so a descriptor given a value of another type
        /// throws InvalidCastException. Every getter returns the stored field as object.
        /// </summary>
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

        /// <summary>
        /// Bound to descriptor 2, fShowAutoBreaks; Render places this value at bit 0.
        /// </summary>
        private void SetShowAutoBreaks(object value)
        {
            ShowAutoBreaks = (BitFlag)value;
        }

        private object GetShowAutoBreaks()
        {
            return ShowAutoBreaks;
        }

        /// <summary>
        /// Bound to descriptor 3, reserved1, so the three reserved bits can be replaced through the
        /// descriptors too.
        /// </summary>
        private void SetReserved1(object value)
        {
            Reserved1 = (BitFlag)value;
        }

        private object GetReserved1()
        {
            return Reserved1;
        }

        private void SetDialog(object value)
        {
            Dialog = (BitFlag)value;
        }

        private object GetDialog()
        {
            return Dialog;
        }

        private void SetApplyStyles(object value)
        {
            ApplyStyles = (BitFlag)value;
        }

        private object GetApplyStyles()
        {
            return ApplyStyles;
        }

        private void SetRowSumsBelow(object value)
        {
            RowSumsBelow = (BitFlag)value;
        }

        private object GetRowSumsBelow()
        {
            return RowSumsBelow;
        }

        private void SetColSumsRight(object value)
        {
            ColSumsRight = (BitFlag)value;
        }

        private object GetColSumsRight()
        {
            return ColSumsRight;
        }

        /// <summary>
        /// Bound to descriptor 8, fFitToPage, the bit at 8.
        /// </summary>
        private void SetFitToPage(object value)
        {
            FitToPage = (BitFlag)value;
        }

        private object GetFitToPage()
        {
            return FitToPage;
        }

        private void SetReserved2(object value)
        {
            Reserved2 = (BitFlag)value;
        }

        private object GetReserved2()
        {
            return Reserved2;
        }

        /// <summary>
        /// Bound to descriptor 10; assigning here changes what Render places at bits 10–11.
        /// </summary>
        private void SetUnused(object value)
        {
            Unused = (BitFlag)value;
        }

        private object GetUnused()
        {
            return Unused;
        }

        /// <summary>
        /// Bound to descriptor 11, fSyncHoriz, the bit at 12.
        /// </summary>
        private void SetSyncHoriz(object value)
        {
            SyncHoriz = (BitFlag)value;
        }

        private object GetSyncHoriz()
        {
            return SyncHoriz;
        }

        private void SetSyncVert(object value)
        {
            SyncVert = (BitFlag)value;
        }

        private object GetSyncVert()
        {
            return SyncVert;
        }

        private void SetAltExprEval(object value)
        {
            AltExprEval = (BitFlag)value;
        }

        private object GetAltExprEval()
        {
            return AltExprEval;
        }

        /// <summary>
        /// Bound to descriptor 14, the last entry; its bit is 15, the top of the word.
        /// </summary>
        private void SetAltFormulaEntry(object value)
        {
            AltFormulaEntry = (BitFlag)value;
        }

        private object GetAltFormulaEntry()
        {
            return AltFormulaEntry;
        }
    }
}
