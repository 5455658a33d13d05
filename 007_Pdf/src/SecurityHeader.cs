/*
 * Marshalled with inline fixed-length arrays: two uints, four uints, then 64 and 16 bytes.
 */
using System.Runtime.InteropServices;

internal struct SecurityHeader
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public uint[] Count;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
	public uint[] State;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] Buffer;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
	public byte[] Digest;
}
