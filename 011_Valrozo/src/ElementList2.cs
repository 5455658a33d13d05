/*
 * Stores a record of type 93 as a list of Element2 items. ReadFields splits the body into items,
 * each with a 4-byte header holding a 2-byte kind and a 2-byte length, followed by its data.
 * ReadItem picks the concrete element class from the kind. WriteFields writes the items back to
 * back and recomputes contentLength from their sizes, and GetSize sums the same sizes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Linq;

internal class ElementList2 : RecordBase2, ICloneable
{
	private System.Collections.ArrayList items;

	public ElementList2()
	{
		this.items = new System.Collections.ArrayList(16);
		base.SetRecordType(93);
	}

	public ElementList2(int recordId) : base(recordId)
	{
		this.items = new System.Collections.ArrayList(16);
		base.SetRecordType(93);
	}

	public ElementList2(Stream stream, out int length) : base(stream, out length)
	{
		this.items = new System.Collections.ArrayList(16);
		base.SetRecordType(93);
	}

	public void Add(Element2 item)
	{
		this.items.Add(item);
	}

	public new object Clone()
	{
		ElementList2 copy = (ElementList2)base.Clone();
		// Deep-copies the item list so the clone's elements are independent of this record's
		// elements.
		copy.items = DeepCopyHelper.DeepCloneArrayList(this.items);
		return copy;
	}

	internal override int GetSize(SerializationContext context)
	{
		int num = 0;
		int count = this.items.Count;
		for (int i = 0; i < count; i++)
		{
			Element2 item = this.items[i] as Element2;
			num += item.GetSize(context);
		}
		return num;
	}

	protected Element2 ReadItem(BinaryAccessor accessor, int offset, int start)
	{
		EventKind kind = (EventKind)accessor.ReadInt16(offset);
		ushort length = accessor.ReadUInt16(offset + 2);
		// When the kind is Continue or the declared length would run past the data end, the length
		// is recomputed to reach the data end. The header counts 8 bytes instead of 4 when the
		// last 4 bytes are zero. Example: data end 100, offset 20, start 10 and a nonzero tail
		// give 100-20-4+10 = 86.
		if (kind == EventKind.Continue || length + offset + 4 > this.GetDataEnd())
		{
			int headerSize = 4;
			if (accessor.ReadInt32(this.GetDataEnd() - 4) == 0)
			{
				headerSize += 4;
			}
			length = (ushort)(this.GetDataEnd() - offset - headerSize + start);
		}
		// Kind 0 always gets an empty payload.
		if (kind == 0)
		{
			length = 0;
		}
		byte[] data = new byte[(int)length];
		accessor.WriteBytesAdvance(offset + 4, data);
		// Kinds without a dedicated class fall back to GenericElement.
		switch (kind)
		{
		case EventKind.Status:
			return new StatusBlock(kind, length, data);
		case EventKind.Key:
			return new KeyElement(kind, length, data);
		case EventKind.Note:
			return new NoteElement(kind, length, data);
		case EventKind.Shape:
			return new ShapeElement(kind, length, data);
		case EventKind.Line:
			return new LineFormat(kind, length, data);
		}
		return new GenericElement(kind, length, data);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		// contentLength is rebuilt from each item's size, and offset moves by the same amount.
		this.contentLength = 0;
		int count = this.items.Count;
		for (int i = 0; i < count; i++)
		{
			Element2 item = this.items[i] as Element2;
			item.Write(accessor, offset);
			int size = item.GetSize(context);
			this.contentLength += size;
			offset += size;
		}
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		int start = offset;
		// Bounded by contentLength, which must already hold the body size. Each step advances past
		// one header and its data.
		int end = offset + this.contentLength;
		while (offset < end)
		{
			Element2 item = this.ReadItem(accessor, offset, start);
			this.items.Add(item);
			offset += item.GetDataLength() + 4;
		}
	}

	internal override bool IsContainer()
	{
		return true;
	}

	public Element2[] ToArray()
	{
		return (Element2[])this.items.ToArray(typeof(Element2));
	}

	public System.Collections.ArrayList Items()
	{
		// Returns the live list, so changes made through it alter what is written.
		return this.items;
	}
}
