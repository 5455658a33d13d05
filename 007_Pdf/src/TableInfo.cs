/*
 * Version, count, checksum, offset, native data pointer, length and integer indices.
 */
using System;

internal struct TableInfo
{
	public int Version;
	public int Count;
	public uint Checksum;
	public int Offset;
	public nint Data;
	public int Length;
	public int[] Indices;
}
