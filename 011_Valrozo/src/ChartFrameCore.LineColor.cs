/// <summary>The colour index a chart line takes ([MS-XLS] 2.4.156 LineFormat icv: 8 to 63 or a system colour).</summary>
internal partial class ChartFrameCore
{
	/// <summary>The fixed colours 0 to 7 stand in the palette again at 8 to 15, where a chart takes them.</summary>
	internal static Alignment2 a(Alignment2 value)
	{
		int index = (int)value;
		return index >= 0 && index < 8 ? (Alignment2)(index + 8) : value;
	}
}
