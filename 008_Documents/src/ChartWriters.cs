using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Valrozo.Documents.Spreadsheets;

// The writers of the parts of a chart's CHARTFORMATS (MS-XLS 2.1.7.20.1) that ResourceDirectory
// lists: series (SERIESFORMAT), data formats (SS), axis groups (AXISPARENT with their axes and
// chart groups), the data table (DAT) and the data label extensions.

/// <summary>What a chart writes into: the binary workbook (its sheets, for series references).</summary>
internal class ResourceContext
{
	private readonly WorkbookPart workbook;

	public ResourceContext(WorkbookPart workbook)
	{
		this.workbook = workbook;
	}

	public WorkbookPart GetWorkbookPart()
	{
		return this.workbook;
	}
}

/// <summary>Builds a BIFF record from its type and body.</summary>
internal static class ChartRecords
{
	public static BiffRecord Make(int type, byte[] body)
	{
		byte[] data = new byte[4 + body.Length];
		BitConverter.GetBytes((ushort)type).CopyTo(data, 0);
		BitConverter.GetBytes((ushort)body.Length).CopyTo(data, 2);
		body.CopyTo(data, 4);
		return new BiffRecord((short)type, body.Length, data, 0L, 0L, data.Length);
	}

	public static byte[] Body(BiffRecord record)
	{
		byte[] bytes = record.GetSpecification().ToBytes();
		byte[] body = new byte[bytes.Length - 4];
		Array.Copy(bytes, 4, body, 0, body.Length);
		return body;
	}
}

/// <summary>
/// The writer of a series (SERIESFORMAT: Series, Begin, its four AI parts — name, values,
/// categories, bubble sizes —, its data formats, its chart group, trend line or error bar parent,
/// legend exceptions, End), and the setters of its name, index and values.
/// </summary>
internal class ResourceEntry : ChartObjectWriter
{
	private readonly TypeDeclaration series;
	private readonly ResourceDirectory directory;

	public ResourceEntry(TypeDeclaration series, ResourceDirectory directory)
	{
		this.series = series;
		this.directory = directory;
	}

	public TypeDeclaration Series()
	{
		return this.series;
	}

	public ResourceDirectory Directory()
	{
		return this.directory;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value12;
	}

	protected override ushort BlockInstance()
	{
		if (this.series.Members != null && this.series.Members.Count > 0)
		{
			return BitConverter.ToUInt16(ChartRecords.Body(this.series.Members[0].Keyword), 2);
		}
		return 0;
	}

	/// <summary>The series name, written as literal text (AI 0 with a SeriesText record).</summary>
	public void d(string name)
	{
		if (string.IsNullOrEmpty(name) || this.series.Imports.Count == 0)
		{
			return;
		}
		FrameFormat title = this.series.Imports[0];
		title.Reference = ChartRecords.Make(0x1051, new byte[] { 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
		bool unicode = TextHelper.d(name);
		MemoryStream text = new MemoryStream();
		text.Write(new byte[] { 0, 0, (byte)name.Length, (byte)(unicode ? 1 : 0) }, 0, 4);
		byte[] chars = unicode ? Encoding.Unicode.GetBytes(name) : Encoding.GetEncoding("latin1").GetBytes(name);
		text.Write(chars, 0, chars.Length);
		title.Text = ChartRecords.Make(0x100D, text.ToArray());
	}

	public void Format(string name)
	{
		this.d(name);
	}

	/// <summary>
	/// The series' place: the point of the data format (null: the whole series), the series index
	/// and the series order.
	/// </summary>
	public void a(ushort? point, ushort index, ushort order)
	{
		if (this.series.Members == null || this.series.Members.Count == 0)
		{
			return;
		}
		MemberDeclaration format = this.series.Members[0];
		byte[] body = ChartRecords.Body(format.Keyword);
		BitConverter.GetBytes(point ?? (ushort)0xFFFF).CopyTo(body, 0);
		BitConverter.GetBytes(index).CopyTo(body, 2);
		BitConverter.GetBytes(order).CopyTo(body, 4);
		format.Keyword = ChartRecords.Make(0x1006, body);
	}

	public void SetRange(ushort? point, ushort index, ushort order)
	{
		this.a(point, index, order);
	}

	/// <summary>
	/// The values: a reference formula (AI 1 referring to the sheet) and the number of values in
	/// the Series record.
	/// </summary>
	public void SetValues(List<Token2> formula, ushort count)
	{
		MemoryStream tokens = new MemoryStream();
		RecordStreamWriter writer = new RecordStreamWriter(tokens);
		foreach (Token2 token in formula)
		{
			token.Render(writer);
		}
		byte[] rgce = tokens.ToArray();
		MemoryStream body = new MemoryStream();
		body.Write(new byte[] { 0x01, 0x02, 0x00, 0x00, 0x00, 0x00 }, 0, 6);
		body.Write(BitConverter.GetBytes((ushort)rgce.Length), 0, 2);
		body.Write(rgce, 0, rgce.Length);
		this.series.Imports[1].Reference = ChartRecords.Make(0x1051, body.ToArray());
		byte[] header = ChartRecords.Body(this.series.Keyword);
		BitConverter.GetBytes(count).CopyTo(header, 4);
		BitConverter.GetBytes(count).CopyTo(header, 6);
		this.series.Keyword = ChartRecords.Make(0x1003, header);
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		TypeDeclaration series = this.series;
		yield return series.Keyword;
		yield return series.Identifier;
		foreach (FrameFormat part in series.Imports)
		{
			foreach (BiffRecord record in part.Records())
			{
				yield return record;
			}
		}
		foreach (MemberDeclaration format in series.Members)
		{
			foreach (BiffRecord record in new IconGroupEntry(format).EnumerateEntryChunks(filter))
			{
				yield return record;
			}
		}
		yield return series.Base;
		yield return series.Colon;
		yield return series.Where;
		yield return series.Brace;
		foreach (ParameterDecl exception in series.Parameters)
		{
			foreach (BiffRecord record in new LegendExceptionWriter(exception).EnumerateEntryChunks(filter))
			{
				yield return record;
			}
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.series.Closer;
	}
}

/// <summary>The writer of a trend line series (its SerAuxTrend part).</summary>
internal class DialogResourceEntry : ResourceEntry
{
	public DialogResourceEntry(TypeDeclaration series, ResourceDirectory directory)
		: base(series, directory)
	{
	}
}

/// <summary>
/// The writer of a data format (SS: DataFormat, Begin, the 3-D bar shape, line, area and pie
/// formats, the series format, GELFRAME, marker, label flags, SHAPEPROPS, CRTMLFRT, End).
/// </summary>
internal class IconGroupEntry : ChartObjectWriter
{
	private readonly MemberDeclaration format;

	public IconGroupEntry(MemberDeclaration format)
	{
		this.format = format;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value14;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		MemberDeclaration format = this.format;
		yield return format.Keyword;
		yield return format.Identifier;
		yield return format.Qualifier;
		yield return format.OpenParen;
		yield return format.Marker;
		yield return format.Annotation;
		yield return format.Default;
		if (format.Header != null)
		{
			foreach (BiffRecord record in ChartBlocks.Of(format.Header.b()))
			{
				yield return record;
			}
		}
		yield return format.Semicolon;
		yield return format.Trailer;
		if (format.Attributes != null)
		{
			foreach (Attribute2 shape in format.Attributes)
			{
				yield return shape.Target;
			}
		}
		if (format.Continuations != null)
		{
			foreach (ContinuedNode node in format.Continuations)
			{
				yield return node;
			}
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.format.Closer;
	}
}

/// <summary>The writer of a legend exception (LegendException, Begin, its label, TEXTPROPS, End).</summary>
internal class LegendExceptionWriter : ChartObjectWriter
{
	private readonly ParameterDecl exception;

	public LegendExceptionWriter(ParameterDecl exception)
	{
		this.exception = exception;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value10;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		yield return this.exception.Leader;
		yield return this.exception.Qualifier;
		if (this.exception.Annotation != null)
		{
			foreach (BiffRecord record in new Children(this.exception.Annotation).aw(filter))
			{
				yield return record;
			}
		}
		if (this.exception.Arguments != null)
		{
			foreach (BiffRecord record in ChartBlocks.Of(this.exception.Arguments.EnumerateParts()))
			{
				yield return record;
			}
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.exception.Closer;
	}
}

/// <summary>
/// The writer of an axis group (AXISPARENT: AxisParent, Begin, Pos, its axes, labels and plot
/// area, its chart groups, End).
/// </summary>
internal class ResourceDataItem : ChartObjectWriter
{
	private readonly SeriesBlock group;

	public ResourceDataItem(SeriesBlock group)
	{
		this.group = group;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value0;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		yield return this.group.SeriesRecord;
		yield return this.group.SeriesTypeRecord;
		yield return this.group.SeriesFlagsRecord;
		AxisParentBlock axes = this.group.SeriesAxisBlock;
		if (axes != null)
		{
			List<IDataSetView> writers = new List<IDataSetView>();
			if (axes.AxisTitle != null)
			{
				writers.Add(new ObjectRecordSource(axes.AxisTitle));
				if (axes.AxisTextProperties != null)
				{
					writers.Add(new ValueAxisWriter(axes.AxisTextProperties, 1));
				}
				if (axes.AxisFormat != null)
				{
					writers.Add(new CharacterRecordSource(axes.AxisFormat));
				}
			}
			else
			{
				if (axes.AxisTextProperties != null)
				{
					writers.Add(new ValueAxisWriter(axes.AxisTextProperties, 0));
				}
				if (axes.AxisFormatProperties != null)
				{
					writers.Add(new ValueAxisWriter(axes.AxisFormatProperties, 1));
				}
			}
			foreach (AttachedLabel label in axes.AxisEnds)
			{
				writers.Add(new Children(label));
			}
			foreach (IDataSetView writer in writers)
			{
				foreach (BiffRecord record in writer.EnumerateEntryChunks(filter))
				{
					yield return record;
				}
			}
			yield return axes.AxisEndRecord;
			if (axes.TextBlock != null)
			{
				foreach (BiffRecord record in new ResourceInfoBlock(axes.TextBlock).aw(filter))
				{
					yield return record;
				}
			}
		}
		for (int i = 0; i < this.group.Declarations.Count; i++)
		{
			foreach (BiffRecord record in new ChartGroupWriter(this.group.Declarations[i], (ushort)i).EnumerateEntryChunks(filter))
			{
				yield return record;
			}
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.group.SeriesEndRecord;
	}
}

/// <summary>The writer of a value axis (DVAXIS: Axis, Begin, ValueRange, AXM, AXS, CRTMLFRT, End).</summary>
internal class ValueAxisWriter : ChartObjectWriter
{
	private readonly SeriesText2 axis;
	private readonly ushort instance;

	public ValueAxisWriter(SeriesText2 axis, ushort instance)
	{
		this.axis = axis;
		this.instance = instance;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.c;
	}

	protected override ushort BlockInstance()
	{
		return this.instance;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		yield return this.axis.Header;
		yield return this.axis.Begin;
		yield return this.axis.Flags;
		if (this.axis.Font != null)
		{
			yield return this.axis.Font.Keyword;
			yield return this.axis.Font.Name;
			if (this.axis.Font.TypeArgumentList != null)
			{
				foreach (BiffRecord record in new Children(this.axis.Font.TypeArgumentList).aw(filter))
				{
					yield return record;
				}
			}
			yield return this.axis.Font.Terminator;
		}
		if (this.axis.Line != null)
		{
			foreach (BiffRecord record in AxisRecords(this.axis.Line))
			{
				yield return record;
			}
		}
		if (this.axis.Continue != null)
		{
			foreach (ContinuedNode node in this.axis.Continue)
			{
				yield return node;
			}
		}
	}

	/// <summary>The records of an AXS part, in stream order.</summary>
	public static IEnumerable<BiffRecord> AxisRecords(DataFormatBlock block)
	{
		yield return block.fax;
		yield return block.fay;
		yield return block.faz;
		foreach (Extent2 line in block.h)
		{
			yield return line.Start;
			yield return line.End;
		}
		yield return block.fba;
		if (block.fbb != null)
		{
			foreach (BiffRecord record in ChartBlocks.Of(block.fbb.b()))
			{
				yield return record;
			}
		}
		if (block.fbc != null)
		{
			foreach (Attribute2 shape in block.fbc)
			{
				yield return shape.Target;
			}
		}
		if (block.fbd != null)
		{
			yield return block.fbd.ffr;
			yield return block.fbd.ffq;
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.axis.Trailing;
	}
}

/// <summary>
/// The writer of a chart group (CRT: ChartFormat, Begin, the chart type record and its options,
/// legend, drop bars, lines, data labels, default data format, SHAPEPROPS, End).
/// </summary>
internal class ChartGroupWriter : ChartObjectWriter
{
	private readonly TypeDeclaration2 group;
	private readonly ushort index;

	public ChartGroupWriter(TypeDeclaration2 group, ushort index)
	{
		this.group = group;
		this.index = index;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value5;
	}

	protected override ushort BlockInstance()
	{
		return this.index;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		TypeDeclaration2 group = this.group;
		foreach (BiffRecord record in new[] { group.Keyword, group.Name, group.Modifier, group.Visibility, group.Generic, group.Variance, group.BaseTypeOpen, group.BaseTypeClose, group.OpenBrace, group.CloseBrace, group.Comma, group.Colon, group.Dot, group.Star, group.Hash })
		{
			yield return record;
		}
		if (group.ArgumentList != null)
		{
			foreach (BiffRecord record in new ResourceNode(group.ArgumentList).EnumerateEntryChunks(filter))
			{
				yield return record;
			}
		}
		if (group.Parameters != null)
		{
			foreach (ParameterDeclaration bar in group.Parameters)
			{
				foreach (BiffRecord record in new DropBarWriter(bar).EnumerateEntryChunks(filter))
				{
					yield return record;
				}
			}
		}
		foreach (Endpoints line in group.Entries)
		{
			yield return line.Start;
			yield return line.End;
		}
		foreach (DelimitedBlock label in group.Members)
		{
			foreach (BiffRecord record in label.EnumerateBody(filter))
			{
				yield return record;
			}
		}
		yield return group.Semicolon;
		if (group.Attributes != null)
		{
			foreach (BiffRecord record in new IconGroupEntry(group.Attributes).EnumerateEntryChunks(filter))
			{
				yield return record;
			}
		}
		if (group.Constraints != null)
		{
			foreach (Attribute2 shape in group.Constraints)
			{
				yield return shape.Target;
			}
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.group.Terminator;
	}
}

/// <summary>The writer of a drop bar (DROPBAR: DropBar, Begin, LineFormat, AreaFormat, GELFRAME, SHAPEPROPS, End).</summary>
internal class DropBarWriter : ChartObjectWriter
{
	private readonly ParameterDeclaration bar;

	public DropBarWriter(ParameterDeclaration bar)
	{
		this.bar = bar;
	}

	public override Level12 GetTypeIds()
	{
		return Level12.Value15;
	}

	protected override IEnumerable<BiffRecord> Body(Filter2 filter)
	{
		yield return this.bar.Modifier;
		yield return this.bar.Type;
		yield return this.bar.Name;
		yield return this.bar.Default;
		if (this.bar.InitializerNode != null)
		{
			foreach (BiffRecord record in ChartBlocks.Of(this.bar.InitializerNode.b()))
			{
				yield return record;
			}
		}
		if (this.bar.Constraint != null)
		{
			yield return this.bar.Constraint.Target;
		}
	}

	protected override BiffRecord EndRecord()
	{
		return this.bar.Terminator;
	}
}

/// <summary>The writer of a data table (DAT), as the chart formats list it.</summary>
internal class ManifestResource : SectionEmitter
{
	public ManifestResource(AliasDirective table)
		: base(table)
	{
	}
}

/// <summary>
/// The writer of the data label extensions of the chart (DataLabExt, StartObject, the label,
/// EndObject), in order.
/// </summary>
internal class DataResource
{
	private readonly List<LabelGroup> labels;

	public DataResource(List<LabelGroup> labels)
	{
		this.labels = labels;
	}

	public IEnumerable<BiffRecord> a(Filter2 filter)
	{
		foreach (LabelGroup group in this.labels)
		{
			if (group.GroupHeader != null)
			{
				yield return group.GroupHeader;
			}
			if (group.GroupText != null)
			{
				yield return group.GroupText;
			}
			foreach (BiffRecord record in new Children(group.Label).aw(filter))
			{
				yield return record;
			}
			if (group.GroupEnd != null)
			{
				yield return group.GroupEnd;
			}
		}
	}
}
