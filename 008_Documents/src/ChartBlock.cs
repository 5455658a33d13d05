/*
 * Builds a chart from a fixed order of records read through the shared IdFilterEnumerator. Parse
 * requires the 4098 and 4147 records at the start, the 4164 record in the middle and the 4148
 * record at the end. When one of them is missing it throws ParseException2, after an optional log
 * entry. Everything else is optional or repeated, and each repeated part is gathered in a loop
 * that runs while its start test matches. Part types such as SeriesBlock parse their own records
 * from the same reader, so the order of the calls here is the order the records must appear in.
 */
using Valrozo.Documents.Spreadsheets;
using System.Collections.Generic;

class ChartBlock
{
	public BiffRecord ChartRecord;

	public BiffRecord BeginRecord;

	public List<FontList> SeriesValues;

	public BiffRecord ChartTitleRecord;

	public BiffRecord ChartSubtitleRecord;

	public ChartTextBlock ChartTextElement;

	public List<TypeDeclaration> AxisLines;

	public List<MemberDeclaration> DataLabels;

	public BiffRecord ShtPropsRecord;

	public List<DelimitedBlock> SeriesLinks;

	public BiffRecord ChartEndRecord;

	public List<SeriesBlock> SeriesList;

	public BiffRecord FutureRecord;

	public AliasDirective Alias;

	public List<AttachedLabel> ChartEnds;

	public List<ContinuedNode> ChartFrames;

	public List<LabelGroup> Legends;

	public ItemSequence ChartSize;

	public List<ContinuedNode> ChartFrameList;

	public BiffRecord EndRecord;

	// The series axes (l), the layout record (m) and the data table (n), and the parser (a), as
	// the chart format writer spells them.
	public List<SeriesBlock> l
	{
		get { return this.SeriesList; }
	}

	/// <summary>
	/// FutureRecord can be matched at three points in Parse, so m returns the last 2215 record
	/// found.
	/// </summary>
	public BiffRecord m
	{
		get { return this.FutureRecord; }
	}

	public AliasDirective n
	{
		get { return this.Alias; }
	}

	public static ChartBlock a(BiffRecord first, IdFilterEnumerator reader)
	{
		return Parse(first, reader);
	}

	public static bool IsChartStart(BiffRecord record)
	{
		return record.RecordTypeId() == 4098;
	}

	public static ChartBlock Parse(BiffRecord first, IdFilterEnumerator reader)
	{
		// The caller's first record is handed back so the 4098 check reads it again instead of
		// trusting it.
		reader.Unread(first);
		ChartBlock chart = new ChartBlock();
		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4098))
		{
			chart.ChartRecord = reader.Current;
		}
		else
		{
			// The log entry is written only when Logger.d() returns true; the exception is thrown
			// either way, with the same message.
			if (Logger<OfficeArtLogSource>.d())
			{
				Logger<OfficeArtLogSource>.a("{3B8D9531-F768-44E3-A0AC-0900455E48F6}", "Parse", "CHARTFOMATS parsing error: Expecting Chart record not found.");
			}

			throw new ParseException2("CHARTFOMATS parsing error: Expecting Chart record not found.");
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4147))
		{
			chart.BeginRecord = reader.Current;
		}
		else
		{
			if (Logger<OfficeArtLogSource>.d())
			{
				Logger<OfficeArtLogSource>.a("{3B8D9531-F768-44E3-A0AC-0900455E48F6}", "Parse", "CHARTFOMATS parsing error: Expecting Begin record not found.");
			}

			throw new ParseException2("CHARTFOMATS parsing error: Expecting Begin record not found.");
		}

		// Lists are created before their loops, so a chart without fonts or series still has empty
		// lists rather than null ones.
		chart.SeriesValues = new List<FontList>();
		// FontList.Parse returns the part directly, with no success flag to check.
		while (reader.TryReadIf(FontList.IsListStart))
		{
			FontList font = FontList.Parse(reader.Current, reader);
			chart.SeriesValues.Add(font);
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 160))
		{
			chart.ChartTitleRecord = reader.Current;
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4196))
		{
			chart.ChartSubtitleRecord = reader.Current;
		}

		if (reader.TryReadIf(ChartTextBlock.f))
		{
			chart.ChartTextElement = ChartTextBlock.a(reader.Current, reader);
		}

		chart.AxisLines = new List<TypeDeclaration>();
		// A declaration whose TryParse fails is dropped and the loop goes on, so AxisLines can
		// hold fewer entries than starts matched; the loops below behave the same way.
		while (reader.TryReadIf(TypeDeclaration.IsDeclarationStart))
		{
			TypeDeclaration declaration = default(TypeDeclaration);
			if (TypeDeclaration.TryParse(reader.Current, reader, out declaration))
			{
				chart.AxisLines.Add(declaration);
			}
		}

		chart.DataLabels = new List<MemberDeclaration>();
		while (reader.TryReadIf(MemberDeclaration.IsMemberStart))
		{
			MemberDeclaration member = default(MemberDeclaration);
			if (MemberDeclaration.TryParse(reader.Current, reader, out member))
			{
				chart.DataLabels.Add(member);
			}
		}

		// ShtProps is required even though every part before it is optional, so a chart that stops
		// here throws after its earlier parts were already read.
		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4164))
		{
			chart.ShtPropsRecord = reader.Current;
		}
		else
		{
			if (Logger<OfficeArtLogSource>.d())
			{
				Logger<OfficeArtLogSource>.a("{3B8D9531-F768-44E3-A0AC-0900455E48F6}", "Parse", "CHARTFOMATS\\ShtProps parsing error: Expecting ShtProps record not found.");
			}

			throw new ParseException2("CHARTFOMATS\\ShtProps parsing error: Expecting ShtProps record not found.");
		}

		chart.SeriesLinks = new List<DelimitedBlock>();
		while (reader.TryReadIf(DelimitedBlock.IsEndMarker))
		{
			DelimitedBlock block = default(DelimitedBlock);
			if (DelimitedBlock.TryParse(reader.Current, reader, out block))
			{
				chart.SeriesLinks.Add(block);
			}
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4166))
		{
			chart.ChartEndRecord = reader.Current;
		}

		// A series that fails SeriesBlock.TryParse, for example one without its closing 4148
		// record, is left out of SeriesList without failing the chart.
		chart.SeriesList = new List<SeriesBlock>();
		while (reader.TryReadIf(SeriesBlock.IsSeriesStart))
		{
			SeriesBlock series = default(SeriesBlock);
			if (SeriesBlock.TryParse(reader.Current, reader, out series))
			{
				chart.SeriesList.Add(series);
			}
		}

		// A 2215 record is also accepted after the alias and after the frames; each match
		// overwrites FutureRecord, so with two of them only the later is kept.
		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 2215))
		{
			chart.FutureRecord = reader.Current;
		}

		if (reader.TryReadIf(AliasDirective.IsAliasKeyword))
		{
			AliasDirective alias = default(AliasDirective);
			if (AliasDirective.TryParse(reader.Current, reader, out alias))
			{
				chart.Alias = alias;
			}
		}

		chart.ChartEnds = new List<AttachedLabel>();
		while (reader.TryReadIf(AttachedLabel.IsBeginRecord))
		{
			AttachedLabel label = default(AttachedLabel);
			if (AttachedLabel.TryParse(reader.Current, reader, out label))
			{
				chart.ChartEnds.Add(label);
			}
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 2215))
		{
			chart.FutureRecord = reader.Current;
		}

		// ChartFrames stays null when no frame head is found or its parse fails, whereas
		// ChartFrameList below starts as an empty list and is only replaced on success.
		if (reader.TryReadIf(ContinuedNode.IsHeadKind))
		{
			List<ContinuedNode> frames = default(List<ContinuedNode>);
			if (ContinuedNode.TryParseContinued(reader.Current, reader, out frames))
			{
				chart.ChartFrames = frames;
			}
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 2215))
		{
			chart.FutureRecord = reader.Current;
		}

		chart.Legends = new List<LabelGroup>();
		while (reader.TryReadIf(LabelGroup.IsGroupStart))
		{
			LabelGroup group = default(LabelGroup);
			if (LabelGroup.TryParse(reader.Current, reader, out group))
			{
				chart.Legends.Add(group);
			}
		}

		if (reader.TryReadIf(ItemSequence.IsAnySeparator))
		{
			ItemSequence sequence = default(ItemSequence);
			if (ItemSequence.TryParse(reader.Current, reader, out sequence))
			{
				chart.ChartSize = sequence;
			}
		}

		chart.ChartFrameList = new List<ContinuedNode>();
		if (reader.TryReadIf(ContinuedNode.IsHeadKind))
		{
			List<ContinuedNode> frameList = default(List<ContinuedNode>);
			if (ContinuedNode.TryParseContinued(reader.Current, reader, out frameList))
			{
				chart.ChartFrameList = frameList;
			}
		}

		// The closing 4148 record is checked with Unread, and its absence throws like the other
		// required records.
		if (reader.Unread((BiffRecord record) => record.RecordTypeId() == 4148))
		{
			chart.EndRecord = reader.Current;
		}
		else
		{
			if (Logger<OfficeArtLogSource>.d())
			{
				Logger<OfficeArtLogSource>.a("{3B8D9531-F768-44E3-A0AC-0900455E48F6}", "Parse", "CHARTFOMATS\\End parsing error: Expecting End record not found.");
			}

			throw new ParseException2("CHARTFOMATS\\End parsing error: Expecting End record not found.");
		}

		return chart;
	}
}
