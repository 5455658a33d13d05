/*
 * Serializes PDF objects into an in-memory buffer, recording each object's byte offset with its
 * object number, and on Save emits an object stream: a header of "number offset" lines followed by
 * the buffered bodies. Objects must be added through AddObject before Save, since Save reads the
 * buffer and table as they stand.
 */
using System;
using System.IO;
internal class ObjectStreamWriter : ContentStream
{
	private sealed class PendingEntry
	{
		internal int Index;
		internal ContentEntry Value;
		internal PendingEntry(ContentEntry value)
		{
			Value = value;
			Index = 0;
		}
	}
	private Document2 document;
	private MemoryStream buffer;
	private IStreamWriter serializer;
	private StreamWriter writer;
	private OrderedTable offsets;
	internal ObjectStreamWriter(Document2 document)
	{
		if (document == null)
		{
			throw new ArgumentNullException("document");
		}
		this.document = document;
		buffer = new MemoryStream(1000);
		serializer = new Serializer(buffer);
		serializer.Settings = this.document;
		offsets = new OrderedTable(16);
	}
	public int IndexOf(long objectNumber)
	{
		return offsets.IndexOfNumber(objectNumber);
	}
	public override void Save(IStreamWriter stream)
	{
		using (MemoryStream content = new MemoryStream((int)buffer.Length + 100))
		{
			StreamWriter output;
			writer = output = new StreamWriter(content);
			using (output)
			{
				WriteOffsets();
				writer.Flush();
				((PdfDictionary)this).Set("First", new PdfInteger(writer.BaseStream.Position));
				WriteBuffer();
				writer.Flush();
				SetData(content.ToArray());
			}
		}
		((PdfDictionary)this).Set("N", new PdfInteger(offsets.Count));
		((PdfDictionary)this).Set("Type", new PdfName("ObjStm"));
		base.Save(stream);
	}
	private void WriteOffsets()
	{
		foreach (long offset in offsets.GetOffsets())
		{
			writer.Write(offsets.NumberAt(offset));
			writer.Write(" ");
			writer.Write(offset);
			writer.Write("\r\n");
		}
	}
	public void AddObject(ContentEntry entry, ObjectEntry2 reference)
	{
		// The offset is taken before writing and is relative to the buffer start, so the first
		// object gets 0.
		long offset = serializer.Position;
		offsets.Add(offset, reference.Number);
		StreamFilter filter = document.GetFilter();
		// The document filter is disabled while the entry serializes, then restored to its earlier
		// state.
		bool previous = filter.IsEnabled();
		filter.SetEnabled(false);
		entry.a(serializer);
		filter.SetEnabled(previous);
		serializer.Write("\r\n");
	}
	private void WriteBuffer()
	{
		byte[] data = buffer.ToArray();
		writer.BaseStream.Write(data, 0, data.Length);
	}
	internal int ObjectCount
	{
		get
		{
			return offsets.Count;
		}
	}
}
