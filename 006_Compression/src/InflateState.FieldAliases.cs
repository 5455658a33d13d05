/// <summary>
/// The names the compressors, decompressors and the gzip reader use for the fields of the
/// stream state.
/// </summary>
internal partial class InflateState
{
	/// <summary>
	/// These snake_case names, and the two sets below, are properties with no storage of their own.
	/// Each one reads and writes one of six fields, so a value set through any name is seen through
	/// all three.
	/// </summary>
	internal byte[] next_in { get { return this.Input; } set { this.Input = value; } }
	internal uint next_in_index { get { return this.InputOffset; } set { this.InputOffset = value; } }
	/// <summary>
	/// The available-input count lives in BlockCount and the available-output count in Status, so
	/// code that touches those fields directly changes what avail_in and avail_out report.
	/// </summary>
	internal uint avail_in { get { return this.BlockCount; } set { this.BlockCount = value; } }
	internal byte[] next_out { get { return this.Output; } set { this.Output = value; } }
	internal uint next_out_index { get { return this.OutputOffset; } set { this.OutputOffset = value; } }
	internal uint avail_out { get { return this.Status; } set { this.Status = value; } }
	/// <summary>
	/// Only this set has aliases for the running totals; the two sets below do not.
	/// </summary>
	internal ulong total_in { get { return this.TotalIn; } set { this.TotalIn = value; } }
	internal ulong total_out { get { return this.TotalOut; } set { this.TotalOut = value; } }

	/// <summary>
	/// The same six mappings as above, under PascalCase names.
	/// </summary>
	internal byte[] NextIn { get { return this.Input; } set { this.Input = value; } }
	internal uint NextInIndex { get { return this.InputOffset; } set { this.InputOffset = value; } }
	internal uint AvailableBytesIn { get { return this.BlockCount; } set { this.BlockCount = value; } }
	internal byte[] NextOut { get { return this.Output; } set { this.Output = value; } }
	internal uint NextOutIndex { get { return this.OutputOffset; } set { this.OutputOffset = value; } }
	internal uint AvailableBytesOut { get { return this.Status; } set { this.Status = value; } }

	internal byte[] InputBuffer { get { return this.Input; } set { this.Input = value; } }
	internal uint InputIndex { get { return this.InputOffset; } set { this.InputOffset = value; } }
	internal uint AvailableInput { get { return this.BlockCount; } set { this.BlockCount = value; } }
	internal byte[] OutputBuffer { get { return this.Output; } set { this.Output = value; } }
	internal uint OutputIndex { get { return this.OutputOffset; } set { this.OutputOffset = value; } }
	internal uint AvailableOutput { get { return this.Status; } set { this.Status = value; } }
}
