/// <summary>
/// Fields follow a cmap format 4 subtable in order; SegCountX2 is twice the segment count, so 4
/// segments give 8, and each array holds one entry per segment except GlyphIds.
/// </summary>
internal struct TrueTypeTables
{
	public ushort Format;
	public ushort Length;
	public ushort Language;
	public ushort SegCountX2;
	public ushort SearchRange;
	public ushort EntrySelector;
	public ushort RangeShift;
	public ushort[] EndCodes;
	public ushort ReservedPad;
	public ushort[] StartCodes;
	public ushort[] IdDeltas;
	public ushort[] IdRangeOffsets;
	public ushort[] GlyphIds;
}
