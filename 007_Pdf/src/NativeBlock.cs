using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout keeps fields in declared order when marshaled to native memory.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal class NativeBlock {
	/// <summary>
	/// Initializes a new instance of the NativeBlock class.
	/// </summary>
	public NativeBlock() {
	}

	public nint Handle = System.IntPtr.Zero;

	public nint Owner = System.IntPtr.Zero;

	public IntRect Start = default(IntRect);

	public IntRect End = default(IntRect);

	public PointPair Extra = default(PointPair);
}
