using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

// The parts of the chart record grammar (MS-XLS 2.1.7.20, chart sheet substream) that the parse
// nodes share, and the writers (IDataSetView) that hand a parsed node's records back in order,
// opening a StartBlock before the first future record (0x0800-0x08FF) of an object and closing it
// with an EndBlock before the object's End record.

/// <summary>
/// The records of an axis node (IVAXIS, SERIESAXIS, DVAXIS): Axis (a), Begin (b), the chart
/// future records (c, CRTMLFRT) and End (d).
/// </summary>
internal class ParserNodeBase
{
	public BiffRecord a;

	public BiffRecord b;

	public List<ContinuedNode> c;

	public BiffRecord d;

	public BiffRecord Header
	{
		get { return this.a; }
		set { this.a = value; }
	}

	public BiffRecord Begin
	{
		get { return this.b; }
		set { this.b = value; }
	}

	public List<ContinuedNode> Continue
	{
		get { return this.c; }
		set { this.c = value; }
	}

	public BiffRecord Trailing
	{
		get { return this.d; }
		set { this.d = value; }
	}
}

/// <summary>One axis line of an axis (AxisLine, then its LineFormat).</summary>
internal struct Extent2
{
	public BiffRecord Start;

	public BiffRecord End;
}

/// <summary>GELFRAME: one or two GelFrame records with their CONTINUE records, then an optional PICF.</summary>
internal class InitializerNode
{
	public List<BiffRecord> Frames = new List<BiffRecord>();

	public BiffRecord Picture;

	public static bool c(BiffRecord record)
	{
		return record.RecordTypeId() == 0x1066;
	}

	public static bool a(BiffRecord first, IdFilterEnumerator reader, out InitializerNode result)
	{
		reader.Unread(first);
		InitializerNode node = new InitializerNode();
		result = node;
		while (reader.TryReadIf(record => record.RecordTypeId() == 0x1066 || (node.Frames.Count > 0 && record.RecordTypeId() == 0x003C)))
		{
			node.Frames.Add(reader.Current);
		}
		if (node.Frames.Count == 0)
		{
			return false;
		}
		if (reader.TryReadIf(record => record.RecordTypeId() == 0x103C))
		{
			node.Picture = reader.Current;
		}
		return true;
	}

	/// <summary>The records in stream order.</summary>
	public IEnumerator<BiffRecord> b()
	{
		foreach (BiffRecord frame in this.Frames)
		{
			yield return frame;
		}
		if (this.Picture != null)
		{
			yield return this.Picture;
		}
	}
}

/// <summary>FRAME: Frame, Begin, LineFormat, AreaFormat, an optional GELFRAME and SHAPEPROPS, End.</summary>
internal class ChartTextBlock
{
	public BiffRecord FrameRecord;

	public BiffRecord BeginRecord;

	public BiffRecord LineFormat;

	public BiffRecord AreaFormat;

	public InitializerNode Fill;

	public Attribute2 ShapeProperties;

	public BiffRecord EndRecord;

	public static bool f(BiffRecord record)
	{
		return record.RecordTypeId() == 0x1032;
	}

	public static bool IsMetaframeInvalidBiff12(BiffRecord record)
	{
		return f(record);
	}

	/// <summary>Throws ParseException2 when a required record is missing.</summary>
	public static ChartTextBlock a(BiffRecord first, IdFilterEnumerator reader)
	{
		reader.Unread(first);
		ChartTextBlock frame = new ChartTextBlock();
		frame.FrameRecord = Required(reader, 0x1032, "Frame");
		frame.BeginRecord = Required(reader, 0x1033, "Begin");
		frame.LineFormat = Required(reader, 0x1007, "LineFormat");
		frame.AreaFormat = Required(reader, 0x100A, "AreaFormat");
		if (reader.Unread(InitializerNode.c))
		{
			InitializerNode fill;
			if (InitializerNode.a(reader.Current, reader, out fill))
			{
				frame.Fill = fill;
			}
		}
		if (reader.Unread(Attribute2.IsAttributeStart))
		{
			Attribute2 shape;
			if (Attribute2.TryParse(reader.Current, reader, out shape))
			{
				frame.ShapeProperties = shape;
			}
		}
		frame.EndRecord = Required(reader, 0x1034, "End");
		return frame;
	}

	public static ChartTextBlock Parse(BiffRecord first, IdFilterEnumerator reader)
	{
		return a(first, reader);
	}

	private static BiffRecord Required(IdFilterEnumerator reader, int type, string name)
	{
		if (!reader.Unread(record => record.RecordTypeId() == type))
		{
			throw new ParseException2("FRAME parsing error: Expecting " + name + " record not found.");
		}
		return reader.Current;
	}
}

/// <summary>AI: BRAI (what a text or series part refers to), then an optional SeriesText.</summary>
internal class FrameFormat
{
	public BiffRecord Reference;

	public BiffRecord Text;

	public static bool c(BiffRecord record)
	{
		return record.RecordTypeId() == 0x1051;
	}

	public static bool IsRecordBatchBiff12(BiffRecord record)
	{
		return c(record);
	}

	public static bool a(BiffRecord first, IdFilterEnumerator reader, out FrameFormat result)
	{
		reader.Unread(first);
		result = new FrameFormat();
		if (!reader.Unread(record => record.RecordTypeId() == 0x1051))
		{
			return false;
		}
		result.Reference = reader.Current;
		if (reader.Unread(record => record.RecordTypeId() == 0x100D))
		{
			result.Text = reader.Current;
		}
		return true;
	}

	public static bool TryLex_Justification(BiffRecord first, IdFilterEnumerator reader, out FrameFormat result)
	{
		return a(first, reader, out result);
	}

	/// <summary>Throws ParseException2 when BRAI is missing.</summary>
	public static FrameFormat TryLex_Justification(BiffRecord first, IdFilterEnumerator reader)
	{
		FrameFormat result;
		if (!a(first, reader, out result))
		{
			throw new ParseException2("AI parsing error: Expecting BRAI record not found.");
		}
		return result;
	}

	public IEnumerable<BiffRecord> Records()
	{
		yield return this.Reference;
		if (this.Text != null)
		{
			yield return this.Text;
		}
	}
}

/// <summary>
/// A writer of one object of a chart (the sheet, an axis, a label, a frame, a legend…): its
/// records in order, and the StartBlock and EndBlock around its future records, each written
/// once (sealed: StartBlock written; dirty: EndBlock written).
/// </summary>
internal interface IDataSetView
{
	Level12 GetTypeIds();

	IEnumerable<BiffRecord> EnumerateEntryChunks(Filter2 filter);

	BiffRecord CreateIconChunk(Filter2 filter);

	BiffRecord CreateCursorChunk(Filter2 filter);

	bool IsSealed();

	void SetIsSealed(bool value);

	bool IsDirty();

	void SetIsDirty(bool value);
}

/// <summary>The StartBlock and EndBlock records of an object kind.</summary>
internal static class ChartBlocks
{
	public static BiffRecord Start(Level12 kind, ushort context, ushort instance)
	{
		byte[] data = { 0x52, 0x08, 0x0C, 0x00, 0x52, 0x08, 0x00, 0x00, (byte)kind, 0x00, (byte)context, (byte)(context >> 8), (byte)instance, (byte)(instance >> 8), 0x00, 0x00 };
		return new BiffRecord((short)0x0852, data.Length - 4, data, 0L, 0L, data.Length);
	}

	public static BiffRecord End(Level12 kind)
	{
		byte[] data = { 0x53, 0x08, 0x0C, 0x00, 0x53, 0x08, 0x00, 0x00, (byte)kind, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		return new BiffRecord((short)0x0853, data.Length - 4, data, 0L, 0L, data.Length);
	}

	public static IEnumerable<BiffRecord> Of(IEnumerator<BiffRecord> records)
	{
		using (records)
		{
			while (records.MoveNext())
			{
				yield return records.Current;
			}
		}
	}
}

/// <summary>
/// The base of the object writers: the records of the object (Body), the EndBlock when its
/// StartBlock was written, then its End record, with the object open in the writer stack of the
/// save context meanwhile.
/// </summary>
internal abstract class ChartObjectWriter : IDataSetView
{
	private bool isSealed;
	private bool isDirty;

	public abstract Level12 GetTypeIds();

	/// <summary>The context and instance numbers of the object's StartBlock.</summary>
	protected virtual ushort BlockContext()
	{
		return 0;
	}

	protected virtual ushort BlockInstance()
	{
		return 0;
	}

	protected abstract IEnumerable<BiffRecord> Body(Filter2 filter);

	protected abstract BiffRecord EndRecord();

	public IEnumerable<BiffRecord> EnumerateEntryChunks(Filter2 filter)
	{
		filter.a(this);
		foreach (BiffRecord record in this.Body(filter))
		{
			if (record != null)
			{
				yield return record;
			}
		}
		if (this.IsSealed() && !this.IsDirty())
		{
			yield return this.CreateCursorChunk(filter);
			this.SetIsDirty(true);
		}
		yield return this.EndRecord();
		filter.b();
	}

	public IEnumerable<BiffRecord> aw(Filter2 filter)
	{
		return this.EnumerateEntryChunks(filter);
	}

	public BiffRecord CreateIconChunk(Filter2 filter)
	{
		return ChartBlocks.Start(this.GetTypeIds(), this.BlockContext(), this.BlockInstance());
	}

	public BiffRecord CreateCursorChunk(Filter2 filter)
	{
		return ChartBlocks.End(this.GetTypeIds());
	}

	public bool IsSealed()
	{
		return this.isSealed;
	}

	public void SetIsSealed(bool value)
	{
		this.isSealed = value;
	}

	public bool IsDirty()
	{
		return this.isDirty;
	}

	public void SetIsDirty(bool value)
	{
		this.isDirty = value;
	}
}

/// <summary>The writer of an ATTACHEDLABEL (a title, an axis title or a data label).</summary>
internal class Children : ChartObjectWriter
{
	private readonly AttachedLabel label;
	private object owner;

	public Children(AttachedLabel label)
	{
		this.label = label;
	}

	public AttachedLabel Label()
	{
		return this.label;
	}

	/// <summary>The node the label belongs to (a DelimitedBlock, for instance).</summary>
	public void a(object owner)
	{
		this.owner = owner;
	}

	public object Owner()
	{
		return this.owner;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value2;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		AttachedLabel label = this.label;
		yield return label.Header;
		yield return label.TextRecord;
		yield return label.PosRecord;
		yield return label.FontRecord;
		yield return label.FormatRecord;
		foreach (BiffRecord record in label.FrameFormat.Records())
		{
			yield return record;
		}
		if (label.ObjectProperties != null)
		{
			foreach (BiffRecord record in new ResourceInfoBlock(label.ObjectProperties).aw(filter))
			{
				yield return record;
			}
		}
		yield return label.AlignRecord;
		yield return label.EndRecord;
		yield return label.EndBlockRecord;
		if (label.ShapeAnchor != null)
		{
			foreach (BiffRecord record in ChartBlocks.Of(label.ShapeAnchor.EnumerateParts()))
			{
				yield return record;
			}
		}
		if (label.FormatRuns != null)
		{
			foreach (ContinuedNode node in label.FormatRuns)
			{
				yield return node;
			}
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.label.ValueRecord;
	}
}

/// <summary>The writer of a FRAME (the border and fill of a label, legend, plot area or chart).</summary>
internal class ResourceInfoBlock : ChartObjectWriter
{
	private readonly ChartTextBlock frame;
	private IDataSetView owner;

	public ResourceInfoBlock(ChartTextBlock frame)
	{
		this.frame = frame;
	}

	/// <summary>The object the frame belongs to.</summary>
	public void a(IDataSetView owner)
	{
		this.owner = owner;
	}

	public IDataSetView Owner()
	{
		return this.owner;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value7;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		yield return this.frame.FrameRecord;
		yield return this.frame.BeginRecord;
		yield return this.frame.LineFormat;
		yield return this.frame.AreaFormat;
		if (this.frame.Fill != null)
		{
			foreach (BiffRecord record in ChartBlocks.Of(this.frame.Fill.b()))
			{
				yield return record;
			}
		}
		if (this.frame.ShapeProperties != null)
		{
			yield return this.frame.ShapeProperties.Target;
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.frame.EndRecord;
	}
}

/// <summary>
/// The writer of a data table (DAT: Dat, Begin, its LEGEND, End). Its legend's StartBlock says
/// that the legend belongs to a data table (ResourceNode checks for this type).
/// </summary>
internal class SectionEmitter : ChartObjectWriter
{
	private readonly AliasDirective table;
	private readonly ResourceNode legend;

	public SectionEmitter(AliasDirective table)
	{
		this.table = table;
		if (table.ArgumentList != null)
		{
			this.legend = new ResourceNode(table.ArgumentList);
			this.legend.SetTag(this);
		}
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value6;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		yield return this.table.Keyword;
		yield return this.table.Name;
		if (this.legend != null)
		{
			foreach (BiffRecord record in this.legend.EnumerateEntryChunks(filter))
			{
				yield return record;
			}
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.table.Terminator;
	}
}
