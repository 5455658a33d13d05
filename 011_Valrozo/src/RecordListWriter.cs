/*
 * Adds record output and template-based blob creation to a ChartOptions list that always reports
 * itself read-only. WriteRecord passes records of kind Direct to the base writer, and for every
 * other record it appends a ChildRecord holding the record's clone. AddBlobRecords turns each byte
 * array of a template table into a BlobRecord added to an item collection. The two static tables
 * hold such template sets.
 */
using System;
using System.Collections;

internal class RecordListWriter : ChartOptions, IListBinder {
    /// <summary>
    /// The tables are built once in the static constructor. Each template is copied into a fresh
    /// buffer when used, so no blob holds a reference to these arrays.
    /// </summary>
    private static readonly byte[][] EndBlockRecords;
    private static readonly byte[][] StartBlockRecords;
    static RecordListWriter() {
        byte[][] array = new byte[2][];
        array[0] = new byte[] { 85, 8, 0, 0, 18, 0, 0, 0, 0, 0, 0, 0 };
        array[1] = new byte[] { 83, 8, 0, 0, 13, 0, 0, 0, 0, 0, 0, 0 };
        RecordListWriter.EndBlockRecords = array;
        byte[][] array2 = new byte[4][];
        array2[0] = new byte[] {
            80, 8, 0, 0, 10, 10, 3, 0, 80, 8,
            90, 8, 97, 8, 97, 8, 106, 8, 107, 8
        };
        array2[1] = new byte[] { 82, 8, 0, 0, 13, 0, 0, 0, 0, 0, 0, 0 };
        array2[2] = new byte[] { 106, 8, 0, 0, 2, 0, 0, 0, 0, 0, 0, 0 };
        array2[3] = new byte[] { 84, 8, 0, 0, 18, 0, 0, 0, 0, 0, 0, 0 };
        RecordListWriter.StartBlockRecords = array2;
    }

    internal RecordListWriter(OwnerContext context, object owner) : base(context, owner) {
    }

    internal RecordListWriter(OwnerContext context, object owner, Encoding2 encoding) : base(context, owner, encoding) {
    }

    internal RecordListWriter(OwnerContext context, object owner, System.Collections.IList records, ref int index) : base(context, owner, records, ref index) {
    }

    internal override ChartFrameCore CreateIterator() {
        return new CollectionIterator(this.Owner(), this);
    }

    internal override void WriteRecord(System.Collections.IList records, RecordBase2 record) {
        if (records == null) {
            throw new ArgumentNullException(Module.Decode("Valrozo.Documents.IMyz", 5));
        }
        if (record == null) {
            throw new ArgumentNullException(Module.Decode("Valrozo.Documents.IMyz", 5));
        }
        // A non-direct record is not added itself. A ChildRecord from the factory carries the
        // result of record.Clone() instead.
        if (record.GetRecordKind() == RecordKind2.Direct) {
            base.WriteRecord(records, record);
            return;
        }
        ChildRecord wrapper = (ChildRecord)RecordFactory2.Create(RecordKind2.Wrapper);
        wrapper.SetRecord((RecordBase2)record.Clone());
        records.Add(wrapper);
    }

    private void AddBlobRecords(ItemCollection2 items, byte[][] templates) {
        if (templates == null) {
            throw new ArgumentNullException(Module.Decode("Valrozo.Documents.IMyz", 17));
        }
        if (items == null) {
            throw new ArgumentNullException(Module.Decode("Valrozo.Documents.IMyz", 17));
        }
        int count = templates.Length;
        for (int i = 0; i < count; i++) {
            byte[] template = templates[i];
            if (template == null) {
                throw new ArgumentNullException(Module.Decode("Valrozo.Documents.IMyz", 17));
            }
            int length = template.Length;
            BlobRecord blob = (BlobRecord)RecordFactory2.Create(RecordKind2.Blob);
            // The first two bytes of a template, read by BitConverter in the machine's byte order,
            // give the blob's position. The whole template, including those two bytes, becomes its
            // data, so a template shorter than two bytes makes BitConverter throw.
            blob.Position((int)BitConverter.ToUInt16(template, 0));
            blob.Buffer = new byte[length];
            blob.DataLength(length);
            template.CopyTo(blob.Buffer, 0);
            items.AddItem(blob);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override bool IsReadOnly() {
        return true;
    }
}
