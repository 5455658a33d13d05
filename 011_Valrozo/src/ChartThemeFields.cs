/// <summary>
/// The fields of SHTPROPS [MS-XLS 2.4.244 ShtProps] under the names the chart uses: the flags fManSerAlloc (bit 0),
/// fPlotVisOnly (bit 1), fNotSizeWith (bit 2) and fManPlotArea (bit 3), and how empty cells are plotted (mdBlank: 0 gaps, 1 zero,
/// 2 interpolated). The record keeps its payload as bytes.
/// </summary>
internal static class ChartThemeFields
{
	private static byte[] Payload(ChartTheme record)
	{
		return ChartRecords.Payload(record, 4);
	}

	private static bool Flag(ChartTheme record, int bit)
	{
		return ChartRecords.Bit(Payload(record), 0, bit);
	}

	private static void Flag(ChartTheme record, int bit, bool value)
	{
		byte[] data = Payload(record);
		ChartRecords.Bit(data, 0, bit, value);
		ChartRecords.SetBytes(record, data);
	}

	/// <summary>How empty cells are plotted.</summary>
	internal static PageOrientation b(this ChartTheme record)
	{
		return (PageOrientation)Payload(record)[2];
	}

	internal static void a(this ChartTheme record, PageOrientation value)
	{
		byte[] data = Payload(record);
		data[2] = (byte)value;
		ChartRecords.SetBytes(record, data);
	}

	/// <summary>Whether the series were allocated by hand (fManSerAlloc).</summary>
	internal static bool h(this ChartTheme record)
	{
		return Flag(record, 0);
	}

	internal static void e(this ChartTheme record, bool value)
	{
		Flag(record, 0, value);
	}

	/// <summary>Whether only the visible cells are plotted (fPlotVisOnly).</summary>
	internal static bool i(this ChartTheme record)
	{
		return Flag(record, 1);
	}

	internal static void b(this ChartTheme record, bool value)
	{
		Flag(record, 1, value);
	}

	/// <summary>Whether a chart sheet keeps its size when the window is resized (fNotSizeWith).</summary>
	internal static bool d(this ChartTheme record)
	{
		return Flag(record, 2);
	}

	internal static void c(this ChartTheme record, bool value)
	{
		Flag(record, 2, value);
	}

	/// <summary>Whether the plot area was placed by hand (fManPlotArea).</summary>
	internal static void SetInitialized(this ChartTheme record, bool value)
	{
		Flag(record, 3, value);
	}
}
