/*
 * Reads and writes a record that consists only of its type and size header. InitializeDefaults
 * exposes those two fields by name through setter and getter delegates.
 */
namespace Valrozo.Documents.Spreadsheets
{
    internal class PlainRecord : BiffRecordSpecification
    {
        public PlainRecord()
        {
        }

        public PlainRecord(RecordReader reader) : base(reader)
        {
        }

        public override void InitializeDefaults()
        {
            FieldDescriptor[] array = new FieldDescriptor[2];
            array[0] = new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(this.SetRecordTypeField), new ComputeDelegate(this.GetRecordTypeField));
            array[1] = new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSizeField), new ComputeDelegate(this.GetRecordSizeField));
            this.SetAnnotations(array);
        }

        /// <summary>
        /// Stops after the two header values; no body bytes are read here, whatever RecordSize
        /// says.
        /// </summary>
        public override void ReadBody(RecordReader reader)
        {
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
        }

        /// <summary>
        /// Writes the two header values exactly as stored, without updating the offset as
        /// NumberedRecord.Render does.
        /// </summary>
        public override void Render(RecordStreamWriter writer)
        {
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
        }

        private void SetRecordTypeField(object value)
        {
            this.RecordType = (BitField)value;
        }

        private object GetRecordTypeField()
        {
            return this.RecordType;
        }

        private void SetRecordSizeField(object value)
        {
            this.RecordSize = (BitField)value;
        }

        private object GetRecordSizeField()
        {
            return this.RecordSize;
        }
    }
}
