/*
 * Reads a record whose body may go on in continuation pieces, and writes it back split into chunks
 * of at most 8224 bytes. On read, the reader's own segment is joined with the body bytes of each
 * piece from Tokens(), and DrawingChildList is parsed from the combined stream. On write, the
 * children are first rendered into memory. The first chunk is then emitted after the record's type
 * and size, and each further chunk goes into its own record with type 60 and a size of 0. A mark
 * is taken before each record and passed with this record to WriteSizedRecordAlias once its bytes
 * are written.
 */
using System.Collections.Generic;
using System.IO;

internal class DrawingGroupRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public DrawingChildList DrawingChildren;

    public DrawingGroupRecord()
    {
    }

    public DrawingGroupRecord(RecordReader reader)
        : base(reader)
    {
    }

    public override void InitializeDefaults()
    {
        SetAnnotations(new FieldDescriptor[3]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize)),
            new FieldDescriptor("rgChildRec", "rgChildRec", 2, typeof(DrawingChildList), new NotifyEventHandler(AccessDrawingChildren), new ComputeDelegate(AccessDrawingChildren))
        });
    }

    public override void ReadBody(RecordReader reader)
    {
        // The incoming reader is used unless at least one continuation token exists.
        RecordReader bodyReader = reader;
        MultiSegmentSource multiSource = null;
        if (Tokens() != null)
        {
            if (Tokens().Length > 0)
            {
                List<ByteSegment> list = new List<ByteSegment>();
                // The cast assumes the reader's source is a SingleSegmentSource. Any other source
                // throws InvalidCastException.
                list.Add(((SingleSegmentSource)reader.GetSource()).GetSourceSegment());
                for (int i = 0; i < Tokens().Length; i++)
                {
                    // The first 4 bytes of each token are skipped by moving the offset and start
                    // position forward 4 and shortening the length by 4. For example, a 104-byte
                    // token adds 100 body bytes.
                    list.Add(new ByteSegment(Tokens()[i].GetData(), Tokens()[i].GetOffset() + 4L, Tokens()[i].GetStartPosition() + 4L, Tokens()[i].GetLength() - 4));
                }
                multiSource = new MultiSegmentSource(list);
                bodyReader = new RecordReader(multiSource);
            }
        }
        RecordType = new BitField(bodyReader);
        RecordSize = new BitField(bodyReader);
        // The declared size of the first record is extended by the body bytes of every continuation
        // so the joined body is parsed in full.
        long childLength = RecordSize.Value().Value;
        // For example, a size of 8224 and tokens of length 104 and 54 give 8224 + 100 + 50 = 8374.
        if (multiSource != null)
        {
            for (int i = 0; i < Tokens().Length; i++)
            {
                childLength += Tokens()[i].GetLength() - 4;
            }
        }
        DrawingChildren = new DrawingChildList(bodyReader, childLength, childLength);
    }

    public override void WriteTo(RecordWriter writer)
    {
        using (MemoryStream memoryStream = new MemoryStream())
        {
            // Rendering into memory first gives the total length before any splitting is chosen.
            RecordWriter childWriter = new RecordWriter(memoryStream);
            DrawingChildren.Render(childWriter);
            memoryStream.Seek(0L, SeekOrigin.Begin);
            int offset = 0;
            long chunkLength = memoryStream.Length;
            // The first chunk is capped at 8224 bytes. Anything beyond that goes to continuation
            // records.
            if (chunkLength > 8224)
            {
                chunkLength = 8224L;
            }
            StreamRange mark = writer.CreateMark("MSODrawingGroup");
            writer.Write(RecordType);
            writer.Write(RecordSize);
            // GetBuffer can return more bytes than the stream holds. The write is bounded by
            // offset and chunkLength, so only the rendered bytes are sent.
            writer.Write(memoryStream.GetBuffer(), offset, (int)chunkLength);
            offset += (int)chunkLength;
            writer.WriteSizedRecordAlias(this, mark);
            ushort continueType = 60;
            // For example, 20000 rendered bytes give a first chunk of 8224, then continuations of
            // 8224 and 3552 bytes. If the children fit in 8224 bytes, the loop does not run.
            while (offset < memoryStream.Length)
            {
                chunkLength = memoryStream.Length - offset;
                if (chunkLength > 8224)
                {
                    chunkLength = 8224L;
                }
                mark = writer.CreateMark("Continue");
                writer.Write(continueType);
                // Every continuation's size field is written as 0 here.
                writer.Write((ushort)0);
                writer.Write(memoryStream.GetBuffer(), offset, (int)chunkLength);
                offset += (int)chunkLength;
                writer.WriteSizedRecordAlias(this, mark);
                // The value assigned here is the same as before, so every continuation uses type
                // 60.
                continueType = 60;
            }
        }
    }

    private void AccessRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object AccessRecordType()
    {
        return RecordType;
    }

    private void AccessRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object AccessRecordSize()
    {
        return RecordSize;
    }

    private void AccessDrawingChildren(object value)
    {
        DrawingChildren = (DrawingChildList)value;
    }

    private object AccessDrawingChildren()
    {
        return DrawingChildren;
    }
}
