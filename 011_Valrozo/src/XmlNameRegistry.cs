using Valrozo.Documents.Xls;

// The name tables the XML readers and writers convert enumeration values with (each name to its value); the names
// are the product's hidden strings. Registries that callers reach under a second name are aliased in DrawingAliases.cs.

/// <summary>The names of a text box's or shape's text overflow and format kinds.</summary>
internal class ScaleTextMapper : ValueRegistry
{
	internal static readonly ScaleTextMapper Instance = new ScaleTextMapper();
	internal static readonly ValueRegistry a = Instance;

	private ScaleTextMapper()
	{
		const int key = 3;
		entries.Add(Module.Decode("", key), ColumnKind2.Kind1);
		entries.Add(Module.Decode("", key), ColumnKind2.Kind2);
		entries.Add(Module.Decode("", key), ColumnKind2.Kind3);
		entries.Add(Module.Decode("", key), ColumnKind2.Kind4);
		entries.Add(Module.Decode("", key), ColumnKind2.Kind7);
	}
}

/// <summary>The names of the page orders of a sheet.</summary>
internal class ValueDecoder : ValueRegistry
{
	internal static readonly ValueRegistry a = new ValueDecoder();

	private ValueDecoder()
	{
		const int key = 5;
		entries.Add(Module.Decode("", key), ProtectionKind.Off);
		entries.Add(Module.Decode("", key), ProtectionKind.On);
	}
}

/// <summary>The names of the page orientations of a sheet.</summary>
internal class BrushDecoder : ValueRegistry
{
	internal static readonly ValueRegistry a = new BrushDecoder();

	private BrushDecoder()
	{
		const int key = 6;
		entries.Add(Module.Decode("", key), Position2.Normal);
		entries.Add(Module.Decode("", key), Position2.Rotated);
	}
}

/// <summary>The names of the kinds of a drawing path.</summary>
internal class PathKindNames : ValueRegistry
{
	internal static readonly ValueRegistry a = new PathKindNames();

	private PathKindNames()
	{
		const int key = 8;
		entries.Add(Module.Decode("", key), PaperSize.Size0);
		entries.Add(Module.Decode("", key), PaperSize.Size1);
		entries.Add(Module.Decode("", key), PaperSize.Size2);
		entries.Add(Module.Decode("", key), PaperSize.Size3);
	}
}

/// <summary>The names of the totals-row functions of a table column.</summary>
internal class TotalsRowFunctionNames : ValueRegistry
{
	internal static readonly ValueRegistry a = new TotalsRowFunctionNames();

	private TotalsRowFunctionNames()
	{
		const int key = 9;
		entries.Add(Module.Decode("", key), Operation.Value0);
		entries.Add(Module.Decode("", key), Operation.Value101);
		entries.Add(Module.Decode("", key), Operation.Value102);
		entries.Add(Module.Decode("", key), Operation.Value103);
		entries.Add(Module.Decode("", key), Operation.Value104);
		entries.Add(Module.Decode("", key), Operation.Value105);
		entries.Add(Module.Decode("", key), Operation.Value107);
		entries.Add(Module.Decode("", key), Operation.Value109);
		entries.Add(Module.Decode("", key), Operation.Value110);
	}
}

/// <summary>The names of the subtotal functions of a pivot field.</summary>
internal class SubtotalFunctionNames : ValueRegistry
{
	internal static readonly ValueRegistry a = new SubtotalFunctionNames();

	private SubtotalFunctionNames()
	{
		const int key = 10;
		entries.Add(Module.Decode("", key), CellFlags2.Strike);
		entries.Add(Module.Decode("", key), CellFlags2.Locked);
		entries.Add(Module.Decode("", key), CellFlags2.Underline);
		entries.Add(Module.Decode("", key), CellFlags2.Bold);
		entries.Add(Module.Decode("", key), CellFlags2.Shadow);
		entries.Add(Module.Decode("", key), CellFlags2.Outline);
		entries.Add(Module.Decode("", key), CellFlags2.Dashed);
		entries.Add(Module.Decode("", key), CellFlags2.Italic);
		entries.Add(Module.Decode("", key), CellFlags2.Dotted);
		entries.Add(Module.Decode("", key), CellFlags2.Wrapped);
		entries.Add(Module.Decode("", key), CellFlags2.Hidden2);
		entries.Add(Module.Decode("", key), CellFlags2.Merged);
	}
}

/// <summary>The names of the axes of a pivot field.</summary>
internal class PivotAxisNames : ValueRegistry
{
	internal static readonly ValueRegistry a = new PivotAxisNames();

	private PivotAxisNames()
	{
		const int key = 11;
		entries.Add(Module.Decode("", key), TextAlign.Align0);
		entries.Add(Module.Decode("", key), TextAlign.Align1);
		entries.Add(Module.Decode("", key), TextAlign.Align2);
		entries.Add(Module.Decode("", key), TextAlign.Align4);
		entries.Add(Module.Decode("", key), TextAlign.Align8);
	}
}

/// <summary>The names of the trendline types.</summary>
internal class TypeRegistry : ValueRegistry
{
	internal static readonly TypeRegistry Instance = new TypeRegistry();

	private TypeRegistry()
	{
		const int key = 12;
		entries.Add(Module.Decode("", key), IValueNode.AtStart);
		entries.Add(Module.Decode("", key), IValueNode.Before);
		entries.Add(Module.Decode("", key), IValueNode.Inside);
		entries.Add(Module.Decode("", key), IValueNode.After);
		entries.Add(Module.Decode("", key), IValueNode.Outside);
		entries.Add(Module.Decode("", key), IValueNode.AtEnd);
	}
}

/// <summary>The names of the horizontal alignments of a cell format.</summary>
internal class StageConverter : ValueRegistry
{
	internal static readonly StageConverter Instance = new StageConverter();

	private StageConverter()
	{
		const int key = 13;
		entries.Add(Module.Decode("", key), Stage.General);
		entries.Add(Module.Decode("", key), Stage.Left);
		entries.Add(Module.Decode("", key), Stage.Center);
		entries.Add(Module.Decode("", key), Stage.Right);
		entries.Add(Module.Decode("", key), Stage.Fill);
		entries.Add(Module.Decode("", key), Stage.Justify);
		entries.Add(Module.Decode("", key), Stage.CenterAcrossSelection);
		entries.Add(Module.Decode("", key), Stage.Distributed);
	}
}

/// <summary>The names of the vertical alignments of a cell format.</summary>
internal class StepConverter : ValueRegistry
{
	internal static readonly StepConverter Instance = new StepConverter();

	private StepConverter()
	{
		const int key = 14;
		entries.Add(Module.Decode("", key), Step.Top);
		entries.Add(Module.Decode("", key), Step.Center);
		entries.Add(Module.Decode("", key), Step.Bottom);
		entries.Add(Module.Decode("", key), Step.Justify);
		entries.Add(Module.Decode("", key), Step.Distributed);
	}
}

/// <summary>The names of the marker symbols of a chart series.</summary>
internal class MarkerStyleNames : ValueRegistry
{
	internal static readonly MarkerStyleNames Instance = new MarkerStyleNames();
	internal static readonly ValueRegistry a = Instance;

	private MarkerStyleNames()
	{
		const int key = 15;
		entries.Add(Module.Decode("", key), AxisKind.Kind0);
		entries.Add(Module.Decode("", key), AxisKind.Kind1);
		entries.Add(Module.Decode("", key), AxisKind.Kind2);
		entries.Add(Module.Decode("", key), AxisKind.Kind3);
		entries.Add(Module.Decode("", key), AxisKind.Kind4);
		entries.Add(Module.Decode("", key), AxisKind.Kind5);
		entries.Add(Module.Decode("", key), AxisKind.Kind6);
		entries.Add(Module.Decode("", key), AxisKind.Kind7);
		entries.Add(Module.Decode("", key), AxisKind.Kind8);
		entries.Add(Module.Decode("", key), AxisKind.Kind9);
	}
}

/// <summary>The names of the positions of a chart's data labels.</summary>
internal class LabelPositionNames : ValueRegistry
{
	internal static readonly LabelPositionNames Instance = new LabelPositionNames();
	internal static readonly ValueRegistry a = Instance;

	private LabelPositionNames()
	{
		const int key = 16;
		entries.Add(Module.Decode("", key), FunctionKind.Function0);
		entries.Add(Module.Decode("", key), FunctionKind.Function1);
		entries.Add(Module.Decode("", key), FunctionKind.Function2);
		entries.Add(Module.Decode("", key), FunctionKind.Function3);
		entries.Add(Module.Decode("", key), FunctionKind.Function4);
		entries.Add(Module.Decode("", key), FunctionKind.Function5);
		entries.Add(Module.Decode("", key), FunctionKind.Function6);
		entries.Add(Module.Decode("", key), FunctionKind.Function7);
		entries.Add(Module.Decode("", key), FunctionKind.Function8);
		entries.Add(Module.Decode("", key), FunctionKind.Function9);
		entries.Add(Module.Decode("", key), FunctionKind.Function10);
	}
}

/// <summary>The radar chart styles, which are the radar chart types.</summary>
internal enum Priority2
{
	Standard = (int)ChartKinds.RadarChart,
	Marker = (int)ChartKinds.RadarMarkers,
	Filled = (int)ChartKinds.RadarFilled
}

/// <summary>The names of the radar chart styles.</summary>
internal class KindTable : ValueRegistry
{
	internal static readonly KindTable Instance = new KindTable();
	internal static readonly ValueRegistry a = Instance;

	private KindTable()
	{
		const int key = 17;
		entries.Add(Module.Decode("", key), Priority2.Standard);
		entries.Add(Module.Decode("", key), Priority2.Marker);
		entries.Add(Module.Decode("", key), Priority2.Filled);
	}
}

/// <summary>The names of the scatter chart styles, which are the scatter chart types.</summary>
internal class KindMap : ValueRegistry
{
	internal static readonly KindMap Instance = new KindMap();
	internal static readonly ValueRegistry a = Instance;

	private KindMap()
	{
		const int key = 18;
		entries.Add(Module.Decode("", key), KindCode.Code26);
		entries.Add(Module.Decode("", key), KindCode.Code27);
		entries.Add(Module.Decode("", key), KindCode.Code28);
		entries.Add(Module.Decode("", key), KindCode.Code29);
		entries.Add(Module.Decode("", key), KindCode.Code30);
	}
}

/// <summary>The names of the error bar value types.</summary>
internal class FormatRegistry : ValueRegistry
{
	internal static readonly FormatRegistry Instance = new FormatRegistry();

	private FormatRegistry()
	{
		const int key = 19;
		entries.Add(Module.Decode("", key), EnumValueType.Type1);
		entries.Add(Module.Decode("", key), EnumValueType.Type2);
		entries.Add(Module.Decode("", key), EnumValueType.Type3);
		entries.Add(Module.Decode("", key), EnumValueType.Type4);
		entries.Add(Module.Decode("", key), EnumValueType.Type5);
	}
}

/// <summary>The names of the error bar directions.</summary>
internal class ExportFormatRegistry : ValueRegistry
{
	internal static readonly ExportFormatRegistry Instance = new ExportFormatRegistry();

	private ExportFormatRegistry()
	{
		const int key = 20;
		entries.Add(Module.Decode("", key), ExportFormat.Both);
		entries.Add(Module.Decode("", key), ExportFormat.Minus);
		entries.Add(Module.Decode("", key), ExportFormat.Plus);
	}
}

/// <summary>The names of the vertical alignments (superscript, subscript) of a font.</summary>
internal class ChoiceRegistry : ValueRegistry
{
	internal static readonly ChoiceRegistry Instance = new ChoiceRegistry();

	private ChoiceRegistry()
	{
		const int key = 21;
		entries.Add(Module.Decode("", key), FillMode.Fill0);
		entries.Add(Module.Decode("", key), FillMode.Fill1);
		entries.Add(Module.Decode("", key), FillMode.Fill2);
	}
}

/// <summary>The names of how a chart shows blank cells.</summary>
internal class BlankDisplayNames : ValueRegistry
{
	internal static readonly BlankDisplayNames Instance = new BlankDisplayNames();

	private BlankDisplayNames()
	{
		const int key = 22;
		entries.Add(Module.Decode("", key), PageOrientation.Orientation0);
		entries.Add(Module.Decode("", key), PageOrientation.Orientation1);
		entries.Add(Module.Decode("", key), PageOrientation.Orientation2);
	}
}

/// <summary>The names of the panes of a sheet's window (the active pane of PANE, 0 to 3).</summary>
internal sealed class AlignLookup
{
	internal enum AlignKind
	{
		a,
		b,
		c,
		d
	}

	internal static readonly AlignLookup a = new AlignLookup();

	internal readonly ValueRegistry fjx = new Names();

	private sealed class Names : ValueRegistry
	{
		internal Names()
		{
			const int key = 23;
			entries.Add(Module.Decode("", key), AlignKind.a);
			entries.Add(Module.Decode("", key), AlignKind.b);
			entries.Add(Module.Decode("", key), AlignKind.c);
			entries.Add(Module.Decode("", key), AlignKind.d);
		}
	}
}
