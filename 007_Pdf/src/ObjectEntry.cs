/*
 * Pairs an ao object with a generation number and an unsigned offset.
 */
using System;

internal struct ObjectEntry
{
	public ao Object;
	public int Generation;
	public uint Offset;
}
