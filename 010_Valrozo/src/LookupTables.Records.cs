/*
 * Declares a sequentially laid-out record holding a 16-bit tag, a 32-bit offset and a validity
 * flag, all set together by its constructor.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal partial class LookupTables
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct Record
	{
		public ushort Tag;

		public uint Offset;

		public bool IsValid;

		public Record(ushort tag, uint offset, bool isValid)
		{
			this.Tag = tag;
			this.Offset = offset;
			this.IsValid = isValid;
		}
	}

}
