/*
 * Reads and writes a record of two header fields and two short values. InitializeDefaults
 * registers four named descriptors whose setter and getter delegates point at the private
 * accessors below. ReadBody and Render move RecordType, RecordSize, RefCount and TabIndex through
 * the reader or writer in that one order. Descriptor indexes 2 and 3 match the FieldId attributes
 * on RefCount and TabIndex.
 */
namespace Valrozo.Documents.Spreadsheets
{
    internal class ExternSheetCountRecord : BiffRecordSpecification
    {
        [FieldId(2UL)]
        public ShortValue RefCount;

        [FieldId(3UL)]
        public ShortValue TabIndex;

        public ExternSheetCountRecord()
        {
        }

        public ExternSheetCountRecord(RecordReader reader) : base(reader)
        {
        }

        public override void InitializeDefaults()
        {
            // Array slot, descriptor index and stream order all agree from 0 to 3, so a new field
            // has to be added to all three together.
            FieldDescriptor[] fieldDescriptors = new FieldDescriptor[4];
            fieldDescriptors[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType));
            fieldDescriptors[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize));
            // Named ccrn, bound to RefCount and read as a ShortValue.
            fieldDescriptors[2] = new FieldDescriptor("ccrn", "ccrn", 2, typeof(ShortValue), new NotifyEventHandler(SetRefCount), new ComputeDelegate(GetRefCount));
            fieldDescriptors[3] = new FieldDescriptor("itab", "itab", 3, typeof(ShortValue), new NotifyEventHandler(SetTabIndex), new ComputeDelegate(GetTabIndex));

            base.SetAnnotations(fieldDescriptors);
        }

        public override void ReadBody(RecordReader reader)
        {
            // Reads only; no offset or size is recorded, unlike StyleXfRecord.ReadBody.
            RecordType = new BitField(reader);
            RecordSize = new BitField(reader);
            RefCount = new ShortValue(reader);
            TabIndex = new ShortValue(reader);
        }

        public override void Render(RecordStreamWriter writer)
        {
            writer.Write(RecordType);
            writer.Write(RecordSize);
            writer.Write(RefCount);
            writer.Write(TabIndex);
        }

        /// <summary>
        /// Casts the object the descriptor passes in; a value of another type throws
        /// InvalidCastException.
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
        /// Bound to descriptor 2, ccrn. The same cast rule applies to every setter here.
        /// </summary>
        private void SetRefCount(object value)
        {
            RefCount = (ShortValue)value;
        }

        private object GetRefCount()
        {
            return RefCount;
        }

        private void SetTabIndex(object value)
        {
            TabIndex = (ShortValue)value;
        }

        private object GetTabIndex()
        {
            return TabIndex;
        }
    }
}
