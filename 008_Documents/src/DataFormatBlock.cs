/*
 * Reads a data-format group from the shared reader in a fixed order. It takes optional 4174, 4126
 * and 4134 records, a run of 4129 and 4103 pairs collected as Extents, and an optional 4106
 * record. An optional InitializerNode, Attribute2 markers and an ItemSequence follow. The leading
 * records are read with TryReadIf and never fail the parse, while a failed sub-part in the
 * trailing section makes TryParse return false. The properties and forwarding methods expose the
 * same fields and parser under other names.
 */
using Valrozo.Documents.Spreadsheets;
using System.Collections.Generic;

#pragma warning disable 1591
class DataFormatBlock
{
	public BiffRecord DataFormatRecord;

	public BiffRecord DataFormatFlagsRecord;

	public BiffRecord DataFormatLinkRecord;

	public BiffRecord DataFormatEndRecord;

	public InitializerNode DataFormatPlotArea;

	public List<Attribute2> DataFormatMarkers;

	public ItemSequence DataFormatSize;

	public List<Extent2> Extents;

	// The records and parts under the letters the writers use: IFmtRecord (fax), Tick (fay),
	// FontX (faz), the axis lines (h), AreaFormat (fba), GELFRAME (fbb), SHAPEPROPS (fbc) and
	// TEXTPROPS (fbd).
	public BiffRecord fax
	{
		get { return this.DataFormatRecord; }
	}

	public BiffRecord fay
	{
		get { return this.DataFormatFlagsRecord; }
	}

	public BiffRecord faz
	{
		get { return this.DataFormatLinkRecord; }
	}

	public List<Extent2> h
	{
		get { return this.Extents; }
	}

	public BiffRecord fba
	{
		get { return this.DataFormatEndRecord; }
	}

	public InitializerNode fbb
	{
		get { return this.DataFormatPlotArea; }
	}

	public List<Attribute2> fbc
	{
		get { return this.DataFormatMarkers; }
	}

	public ItemSequence fbd
	{
		get { return this.DataFormatSize; }
	}

	/// <summary>The start check and the parser, as the axis nodes spell them.</summary>
	public static bool g(BiffRecord record)
	{
		return IsDataFormatStart(record);
	}

	/// <summary>
	/// IsKnownFutureBiff12 and TryLex_AttachmentLite forward unchanged, like g and a, and add no
	/// check of their own.
	/// </summary>
	public static bool IsKnownFutureBiff12(BiffRecord record)
	{
		return IsDataFormatStart(record);
	}

	public static bool a(BiffRecord first, IdFilterEnumerator reader, out DataFormatBlock result)
	{
		return TryParse(first, reader, out result);
	}

	public static bool TryLex_AttachmentLite(BiffRecord first, IdFilterEnumerator reader, out DataFormatBlock result)
	{
		return TryParse(first, reader, out result);
	}

	public static bool IsDataFormatStart(BiffRecord record)
	{
		// Each of the first four records is optional, so a block may open with any of them; a
		// block opening with 4106 or a later part does not pass this test.
		return record.RecordTypeId() == 4174 || record.RecordTypeId() == 4126 || record.RecordTypeId() == 4134 || record.RecordTypeId() == 4129;
	}

	public static bool TryParse(BiffRecord first, IdFilterEnumerator reader, out DataFormatBlock result)
	{
		reader.Unread(first);
		result = new DataFormatBlock();
		// Extents is always non-null, unlike DataFormatMarkers, which is created only when a
		// marker is found.
		result.Extents = new List<Extent2>();
		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4174))
		{
			result.DataFormatRecord = reader.Current;
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4126))
		{
			result.DataFormatFlagsRecord = reader.Current;
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4134))
		{
			result.DataFormatLinkRecord = reader.Current;
		}

		while (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4129))
		{
			Extent2 extent = default(Extent2);
			extent.Start = reader.Current;
			// An extent is added only when its 4129 start is directly followed by 4103; for 4129,
			// 4103, 4129, 4129, 4103 the loop yields two extents and drops the lone middle start.
			if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4103))
			{
				extent.End = reader.Current;
				result.Extents.Add(extent);
			}
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4106))
		{
			result.DataFormatEndRecord = reader.Current;
		}

		if (reader.Unread(InitializerNode.c))
		{
			InitializerNode plotArea = default(InitializerNode);
			if (InitializerNode.a(reader.Current, reader, out plotArea))
			{
				result.DataFormatPlotArea = plotArea;
			}
			else
			{
				return false;
			}
		}

		while (reader.Unread(Attribute2.IsAttributeStart))
		{
			if (result.DataFormatMarkers == null)
			{
				result.DataFormatMarkers = new List<Attribute2>();
			}

			Attribute2 marker = default(Attribute2);
			if (Attribute2.TryParse(reader.Current, reader, out marker))
			{
				result.DataFormatMarkers.Add(marker);
			}
			else
			{
				return false;
			}
		}

		if (reader.Unread(ItemSequence.IsAnySeparator))
		{
			ItemSequence size = default(ItemSequence);
			if (ItemSequence.TryParse(reader.Current, reader, out size))
			{
				result.DataFormatSize = size;
			}
			else
			{
				return false;
			}
		}

		return true;
	}
}
