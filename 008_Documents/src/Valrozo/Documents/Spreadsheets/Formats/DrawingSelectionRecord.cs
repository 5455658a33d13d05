/*
 * Reads the record header (type and size) directly in the constructor. When the size is positive,
 * it checks a 16-bit value from the reader and either builds a SelectionRecord of that size or
 * throws AnnotationException. The offset noted at the start and the position reached at the end
 * give the record's size. InitializeDefaults registers one descriptor per field, binding a setter
 * and a getter accessor under ids 0 to 2.
 */
using System;
using Valrozo.Documents.Spreadsheets;

namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class DrawingSelectionRecord : Valrozo.Documents.Spreadsheets.Formats.BiffRecordSpecification {
        
        [FieldId(2)]
        public Valrozo.Documents.Spreadsheets.Formats.SelectionRecord Selection;
        
        /// <summary>
        /// Leaves every field unset.
        /// </summary>
        public DrawingSelectionRecord() {
        }
        
        public DrawingSelectionRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) {
            // The start position is recorded first so that SetSize below measures everything this
            // constructor consumes, header included.
            base.SetOffset(reader.GetPosition());
            this.RecordType = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            this.RecordSize = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            // A null or zero size skips the selection entirely; the record then spans only its
            // header.
            if (this.RecordSize.Value != null && this.RecordSize.Value > 0) {
                // This value must equal the constant below for the body to be parsed; any other
                // value stops parsing with an exception.
                System.Nullable<ushort> recType = reader.ReadUInt16(2UL);
                if ((recType == 61721))
                {
                    this.Selection = new Valrozo.Documents.Spreadsheets.Formats.SelectionRecord(reader, this.RecordSize.Value.Value);
                }
                else
                {
                    throw new Valrozo.Documents.Spreadsheets.Formats.AnnotationException("recType not correct in MSODrawingSelection.");
                }
            }
            // Example: a reader that starts at 100 and ends at 124 sets a size of 24.
            base.SetSize((reader.GetPosition() - this.GetOffset()));
        }
        /// <summary>
        /// Each descriptor's third argument matches the FieldId of its field, with 0 and 1 for the
        /// inherited RecordType and RecordSize. The delegate type selects which of the same-named
        /// accessor overloads is bound.
        /// </summary>
        public override void InitializeDefaults() {
            ((Valrozo.Documents.Spreadsheets.Formats.AnnotatedRecord)(this)).SetAnnotations(new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor[] {
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("RecordType", "RecordType", new System.Nullable<int>(0), typeof(Valrozo.Documents.Spreadsheets.Formats.BitField), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.RecordTypeAccessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.RecordTypeAccessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("RecordSize", "RecordSize", new System.Nullable<int>(1), typeof(Valrozo.Documents.Spreadsheets.Formats.BitField), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.RecordSizeAccessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.RecordSizeAccessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("selection", "selection", new System.Nullable<int>(2), typeof(Valrozo.Documents.Spreadsheets.Formats.SelectionRecord), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.SelectionAccessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.SelectionAccessor))});
        }
        
        /// <summary>
        /// Setters cast the incoming object to the field's type, so a value of another type throws
        /// InvalidCastException, while null is stored as is.
        /// </summary>
        private void RecordTypeAccessor(object value) {
            this.RecordType = ((Valrozo.Documents.Spreadsheets.Formats.BitField)(value));
        }
        
        private object RecordTypeAccessor() {
            return this.RecordType;
        }
        
        private void RecordSizeAccessor(object value) {
            this.RecordSize = ((Valrozo.Documents.Spreadsheets.Formats.BitField)(value));
        }
        
        private object RecordSizeAccessor() {
            return this.RecordSize;
        }
        
        private void SelectionAccessor(object value) {
            this.Selection = ((Valrozo.Documents.Spreadsheets.Formats.SelectionRecord)(value));
        }
        
        private object SelectionAccessor() {
            return this.Selection;
        }
    }
}
