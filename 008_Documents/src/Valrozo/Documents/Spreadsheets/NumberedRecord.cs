/*
 * Reads and writes a record made of the type and size header followed by one double value, in that
 * order. InitializeDefaults exposes the three fields by name through setter and getter delegates.
 */
namespace Valrozo.Documents.Spreadsheets
{
    internal class NumberedRecord : BiffRecordSpecification
    {
        /// <summary>
        /// The record's only payload, read right after RecordSize and written last.
        /// </summary>
        [FieldId(2UL)]
        public DoubleValue Number;
        public NumberedRecord() { }

        public NumberedRecord(RecordReader reader) : base(reader)
        {
        }

        /// <summary>
        /// Descriptor numbers 0 to 2 follow the stream order, and 2 matches the FieldId on Number.
        /// </summary>
        public override void InitializeDefaults()
        {
            FieldDescriptor[] array = new FieldDescriptor[3];
            array[0] = new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(this.SetRecordTypeField), new ComputeDelegate(this.GetRecordTypeField));
            array[1] = new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSizeField), new ComputeDelegate(this.GetRecordSizeField));
            array[2] = new FieldDescriptor("num", "num", new int?(2), typeof(DoubleValue), new NotifyEventHandler(this.SetNumberField), new ComputeDelegate(this.GetNumberField));
            this.SetAnnotations(array);
        }

        public override void ReadBody(RecordReader reader)
        {
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
            this.Number = new DoubleValue(reader);
        }

        public override void Render(RecordStreamWriter writer)
        {
            // Stores the writer's position before anything is written, so the record's offset is
            // where this rendering starts.
            this.SetOffset((ulong)writer.GetOffset());
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            this.Number.Render(writer);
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

        private void SetNumberField(object value)
        {
            this.Number = (DoubleValue)value;
        }

        private object GetNumberField()
        {
            return this.Number;
        }
    }
}
