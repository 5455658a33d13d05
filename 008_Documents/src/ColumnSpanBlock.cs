/*
 * Reads and writes a block made of a header blob of fixed length 44, a 32-bit entry count and that
 * many ColumnSpanEntry items, all taken in sequence from the same reader.
 */
using System.Collections.Generic;
internal class ColumnSpanBlock : AnnotatedRecord
{
	[FieldId(0uL)]
	[FieldFlags(44uL)]
	public SByteArrayValue HeaderBlob;

	[FieldId(1uL)]
	public UInt32Field EntryCount;

	[FieldId(2uL)]
	public List<ColumnSpanEntry> Entries;

	public ColumnSpanBlock(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		HeaderBlob = new SByteArrayValue(reader, 44uL);
		EntryCount = new UInt32Field(reader);
		Entries = new List<ColumnSpanEntry>();
		// An absent count leaves Entries empty but not null. A count of 3 reads three entries back
		// to back.
		if (EntryCount.a().HasValue)
		{
			for (int i = 0; (long)i < (long)(ulong)EntryCount.a().Value; i++)
			{
				Entries.Add(new ColumnSpanEntry(reader));
			}
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(HeaderBlob);
		// EntryCount is reset from the list before it is written, so a null or empty Entries list
		// writes a count of 0 and no entries.
		if (Entries != null && Entries.Count > 0)
		{
			EntryCount.a((uint)Entries.Count);
			writer.Write(EntryCount);
			for (int i = 0; i < Entries.Count; i++)
			{
				Entries[i].Render(writer);
			}
		}
		else
		{
			EntryCount.a(0u);
			writer.Write(EntryCount);
		}
	}
}
