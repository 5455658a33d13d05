/*
 * Reads an axis-parent group of chart records from the shared reader into one object. Each
 * sub-part is parsed by its own TryParse on the same reader. An optional head section starting at
 * a 4125 record comes first and takes one of two shapes. It is followed by AttachedLabel parts, an
 * optional 4149 record and an optional ChartTextBlock.
 */
using System.Collections.Generic;

class AxisParentBlock
{
	public DeclarationHeader AxisTitle;

	public SeriesText2 AxisTextProperties;

	public SeriesText2 AxisFormatProperties;

	public PropertyHeader AxisFormat;

	public List<AttachedLabel> AxisEnds;

	public BiffRecord AxisEndRecord;

	public ChartTextBlock TextBlock;

	/// <summary>
	/// Any of the three ids can open a block; when the block opens with 4133 or 4149 instead of
	/// 4125, TryParse skips the head section and goes straight to the labels.
	/// </summary>
	public static bool IsAxisParentStart(BiffRecord record)
	{
		return record.RecordTypeId() == 4125 || record.RecordTypeId() == 4133 || record.RecordTypeId() == 4149;
	}

	public static bool TryParse(BiffRecord first, IdFilterEnumerator reader, out AxisParentBlock result)
	{
		reader.Unread(first);
		// result is created before any check, so on a false return the caller still receives a
		// partly filled object.
		result = new AxisParentBlock();
		if (reader.Unread((BiffRecord record) => record.RecordTypeId() == 4125))
		{
			BiffRecord head = reader.Current;
			BiffRecord begin = default(BiffRecord);
			if (reader.Unread((BiffRecord record) => record.RecordTypeId() == 4147))
			{
				begin = reader.Current;
			}

			// A 4128 or 4194 record selects the title, text and format shape; otherwise one of the
			// records tested in the else branch must be present or the parse fails.
			if (reader.Unread((BiffRecord record) => record.RecordTypeId() == 4128 || record.RecordTypeId() == 4194))
			{
				reader.PushSourceCurrent();
				// begin goes back before head, so head is met again first when the sub-parts are
				// read.
				reader.Unread(begin);
				reader.Unread(head);
				if (reader.TryReadIf(DeclarationHeader.IsStartToken))
				{
					DeclarationHeader title = default(DeclarationHeader);
					if (DeclarationHeader.TryParse(reader.Current, reader, out title))
					{
						result.AxisTitle = title;
					}
					else
					{
						return false;
					}
				}

				if (reader.Unread(SeriesText2.IsTextStart))
				{
					SeriesText2 text = default(SeriesText2);
					if (SeriesText2.TryParse(reader.Current, reader, out text))
					{
						result.AxisTextProperties = text;
					}
					else
					{
						return false;
					}
				}

				if (reader.Unread(DeclarationHeader.IsStartToken))
				{
					PropertyHeader format = default(PropertyHeader);
					if (PropertyHeader.TryParse(reader.Current, reader, out format))
					{
						result.AxisFormat = format;
					}
					else
					{
						return false;
					}
				}
			}
			else
			{
				if (!reader.Unread((BiffRecord record) => record.RecordTypeId() == 4127 || ConstraintClause.IsConstraintKeyword(record) || DataFormatBlock.IsDataFormatStart(record)))
				{
					return false;
				}

				reader.PushSourceCurrent();
				reader.Unread(begin);
				reader.Unread(head);
				SeriesText2 properties = default(SeriesText2);
				if (reader.TryReadIf(SeriesText2.IsTextStart))
				{
					if (SeriesText2.TryParse(reader.Current, reader, out properties))
					{
						result.AxisTextProperties = properties;
					}
					else
					{
						return false;
					}
				}

				properties = default(SeriesText2);
				// A failure in this second text part is not fatal; AxisFormatProperties just stays
				// null and the parse continues.
				if (reader.TryReadIf(SeriesText2.IsTextStart))
				{
					if (SeriesText2.TryParse(reader.Current, reader, out properties))
					{
						result.AxisFormatProperties = properties;
					}
				}
			}
		}

		// AxisEnds is always non-null, and any label that fails to parse rejects the whole block.
		result.AxisEnds = new List<AttachedLabel>();
		while (reader.Unread(AttachedLabel.IsBeginRecord))
		{
			AttachedLabel label = default(AttachedLabel);
			if (AttachedLabel.TryParse(reader.Current, reader, out label))
			{
				result.AxisEnds.Add(label);
			}
			else
			{
				return false;
			}
		}

		if (reader.Unread((BiffRecord record) => record.RecordTypeId() == 4149))
		{
			result.AxisEndRecord = reader.Current;
		}

		if (reader.Unread(ChartTextBlock.f))
		{
			result.TextBlock = ChartTextBlock.a(reader.Current, reader);
		}

		return true;
	}
}
