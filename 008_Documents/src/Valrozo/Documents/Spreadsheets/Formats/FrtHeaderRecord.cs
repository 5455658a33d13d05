/*
 * Reads and writes a fixed sequence of nine fields: the inherited record type and size, an
 * FrtHeader2, a BitField, a BitFlag, three UInt32Fields and a final BitField. ReadBody and Render
 * walk the same order, so adding or moving a field means changing both, together with
 * InitializeDefaults. InitializeDefaults gives each field a name, its FieldId and a setter/getter
 * accessor pair.
 */
using System;

namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class FrtHeaderRecord : Valrozo.Documents.Spreadsheets.Formats.BiffRecordSpecification {
        /// <summary>
        /// FieldIds here start at 2 because InitializeDefaults gives ids 0 and 1 to RecordType and
        /// RecordSize.
        /// </summary>
        [FieldId(2)]
        public Valrozo.Documents.Spreadsheets.Formats.FrtHeader2 FrtHeader;
        
        [FieldId(3)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField IsfValue;
        
        [FieldId(4)]
        public Valrozo.Documents.Spreadsheets.Formats.BitFlag Reserved1;
        
        [FieldId(5)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field Reserved2;
        
        [FieldId(6)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field Reserved3;
        
        [FieldId(7)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field IdListNext;
        
        [FieldId(8)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField Reserved4;
        
        /// <summary>
        /// Leaves all nine fields unset until they are assigned or read.
        /// </summary>
        public FrtHeaderRecord() {
        }
        
        public FrtHeaderRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader) {
        }
        /// <summary>
        /// Descriptor names use lower-case forms such as "frtHeader" and "isf", while ids 0 to 8
        /// mirror the FieldId attributes. Keep the name, id, type and accessor pair in step when
        /// editing a field.
        /// </summary>
        public override void InitializeDefaults() {
            ((Valrozo.Documents.Spreadsheets.Formats.AnnotatedRecord)(this)).SetAnnotations(new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor[] {
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("RecordType", "RecordType", new System.Nullable<int>(0), typeof(Valrozo.Documents.Spreadsheets.Formats.BitField), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.RecordTypeAccessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.RecordTypeAccessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("RecordSize", "RecordSize", new System.Nullable<int>(1), typeof(Valrozo.Documents.Spreadsheets.Formats.BitField), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.RecordSizeAccessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.RecordSizeAccessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("frtHeader", "frtHeader", new System.Nullable<int>(2), typeof(Valrozo.Documents.Spreadsheets.Formats.FrtHeader2), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.FrtHeaderAccessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.FrtHeaderAccessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("isf", "isf", new System.Nullable<int>(3), typeof(Valrozo.Documents.Spreadsheets.Formats.BitField), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.IsfValueAccessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.IsfValueAccessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("reserved1", "reserved1", new System.Nullable<int>(4), typeof(Valrozo.Documents.Spreadsheets.Formats.BitFlag), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.Reserved1Accessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.Reserved1Accessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("reserved2", "reserved2", new System.Nullable<int>(5), typeof(Valrozo.Documents.Spreadsheets.Formats.UInt32Field), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.Reserved2Accessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.Reserved2Accessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("reserved3", "reserved3", new System.Nullable<int>(6), typeof(Valrozo.Documents.Spreadsheets.Formats.UInt32Field), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.Reserved3Accessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.Reserved3Accessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("idListNext", "idListNext", new System.Nullable<int>(7), typeof(Valrozo.Documents.Spreadsheets.Formats.UInt32Field), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.IdListNextAccessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.IdListNextAccessor)),
                        new Valrozo.Documents.Spreadsheets.Formats.FieldDescriptor("reserved4", "reserved4", new System.Nullable<int>(8), typeof(Valrozo.Documents.Spreadsheets.Formats.BitField), new Valrozo.Documents.Spreadsheets.Formats.NotifyEventHandler(this.Reserved4Accessor), new Valrozo.Documents.Spreadsheets.Formats.ComputeDelegate(this.Reserved4Accessor))});
        }

        /// <summary>
        /// This method reads RecordType and RecordSize itself before the body, so the reader must
        /// be positioned at the start of the record header.
        /// </summary>
        public override void ReadBody(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) {
            this.RecordType = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            this.RecordSize = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            // FrtHeader2 consumes its own bytes, and the fields after it start wherever it leaves
            // the reader.
            this.FrtHeader = new Valrozo.Documents.Spreadsheets.Formats.FrtHeader2(reader);
            this.IsfValue = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            // Reserved1 is read straight from the reader as its own BitFlag rather than sliced
            // from a shared word.
            this.Reserved1 = new Valrozo.Documents.Spreadsheets.Formats.BitFlag(reader);
            this.Reserved2 = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(reader);
            this.Reserved3 = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(reader);
            this.IdListNext = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(reader);
            this.Reserved4 = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
        }

        /// <summary>
        /// RecordSize is written as stored and nothing here recomputes it from the rendered length,
        /// so a change in a field's size needs a matching RecordSize update.
        /// </summary>
        public override void Render(Valrozo.Documents.Spreadsheets.Formats.RecordStreamWriter writer) {
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            // FrtHeader must be non-null here, or this call throws NullReferenceException.
            this.FrtHeader.Render(writer);
            writer.Write(this.IsfValue);
            writer.Write(this.Reserved1);
            writer.Write(this.Reserved2);
            writer.Write(this.Reserved3);
            writer.Write(this.IdListNext);
            writer.Write(this.Reserved4);
        }
        
        /// <summary>
        /// Setters and getters come in same-named pairs. Each setter casts its object to the field
        /// type, so a mismatched value throws InvalidCastException, and null clears the field.
        /// </summary>
        private void RecordTypeAccessor(object value) {
            this.RecordType = ((Valrozo.Documents.Spreadsheets.Formats.BitField)(value));
        }

        /// <summary>
        /// Getters return the current field, which is null until ReadBody or an assignment sets it.
        /// </summary>
        private object RecordTypeAccessor() {
            return this.RecordType;
        }
        
        private void RecordSizeAccessor(object value) {
            this.RecordSize = ((Valrozo.Documents.Spreadsheets.Formats.BitField)(value));
        }

        private object RecordSizeAccessor() {
            return this.RecordSize;
        }
        
        /// <summary>
        /// Bound to descriptor 2; the cast needs an FrtHeader2, the type that ReadBody builds for
        /// this slot.
        /// </summary>
        private void FrtHeaderAccessor(object value) {
            this.FrtHeader = ((Valrozo.Documents.Spreadsheets.Formats.FrtHeader2)(value));
        }
        
        private object FrtHeaderAccessor() {
            return this.FrtHeader;
        }
        
        /// <summary>
        /// Descriptor 3 is named "isf", while the member is IsfValue.
        /// </summary>
        private void IsfValueAccessor(object value) {
            this.IsfValue = ((Valrozo.Documents.Spreadsheets.Formats.BitField)(value));
        }
        
        private object IsfValueAccessor() {
            return this.IsfValue;
        }
        
        /// <summary>
        /// Descriptor 4; Reserved1 is a BitFlag, so passing a BitField here fails the cast.
        /// </summary>
        private void Reserved1Accessor(object value) {
            this.Reserved1 = ((Valrozo.Documents.Spreadsheets.Formats.BitFlag)(value));
        }
        
        private object Reserved1Accessor() {
            return this.Reserved1;
        }
        
        private void Reserved2Accessor(object value) {
            this.Reserved2 = ((Valrozo.Documents.Spreadsheets.Formats.UInt32Field)(value));
        }
        
        private object Reserved2Accessor() {
            return this.Reserved2;
        }
        
        private void Reserved3Accessor(object value) {
            this.Reserved3 = ((Valrozo.Documents.Spreadsheets.Formats.UInt32Field)(value));
        }
        
        private object Reserved3Accessor() {
            return this.Reserved3;
        }
        
        /// <summary>
        /// Descriptor 7 is named "idListNext"; like Reserved2 and Reserved3, it takes a
        /// UInt32Field.
        /// </summary>
        private void IdListNextAccessor(object value) {
            this.IdListNext = ((Valrozo.Documents.Spreadsheets.Formats.UInt32Field)(value));
        }
        
        private object IdListNextAccessor() {
            return this.IdListNext;
        }
        
        /// <summary>
        /// Descriptor 8 is the last field that ReadBody reads and Render writes.
        /// </summary>
        private void Reserved4Accessor(object value) {
            this.Reserved4 = ((Valrozo.Documents.Spreadsheets.Formats.BitField)(value));
        }
        
        private object Reserved4Accessor() {
            return this.Reserved4;
        }
    }
}
