/*
 * Reads and writes a header value, an entry count, that many DataSpaceMapEntry records, and a
 * closing PairRange, in that order.
 */
using System.Collections.Generic;

/// <summary>
/// A counted list of data space map entries followed by a trailer.
/// </summary>
internal class EntryListRecord : SizedRecord
{
	#region Fields ------------------------------------------------------------
	/// <summary>
	/// Declared before Header but read after it, as FieldIds 0 and 1 say.
	/// </summary>
	[FieldId(1UL)]
	public UInt32Field EntryCount;
	[FieldId(0UL)]
	public UInt32Field Header;
	[FieldId(2UL)]
	public List<DataSpaceMapEntry> Entries;
	[FieldId(3UL)]
	public PairRange Trailer;
	#endregion
	#region Constructors ------------------------------------------------------
	public EntryListRecord(RecordReader s) : base(s)
	{

	}
	#endregion
	#region Internal Methods ---------------------------------------------------

	public override void ReadBody(RecordReader stream)
	{
		this.Header = new UInt32Field(stream);
		this.EntryCount = new UInt32Field(stream);

		// Always a list, empty when the count has no value, so Render can loop over it without a
		// null check.
		Entries = new List<DataSpaceMapEntry>();
		if (EntryCount.Value() != null)
		{
			for (int i = 0; i < EntryCount.Value().Value; i++)
			{
				Entries.Add(new DataSpaceMapEntry(stream));
			}
		}
		this.Trailer = new PairRange(stream);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.Header);
		// EntryCount is written as stored, not recomputed from Entries, so adding or removing
		// entries also needs the count updated for the record to read back the same.
		writer.Write(this.EntryCount);

		for (int i = 0; i < Entries.Count; i++)
		{
			Entries[i].Render(writer);
		}
		this.Trailer.Render(writer);
	}
	#endregion
}
