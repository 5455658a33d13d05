/// <summary>
/// Font header values: two 64-bit timestamps, checksum adjustment, magic number, float version and
/// revision, bounding box, units per em and format fields.
/// </summary>
internal struct Stroke64
{
	public long Created;
	public long Modified;
	public uint ChecksumAdjustment;
	public uint MagicNumber;
	public float Version;
	public float FontRevision;
	public short XMin;
	public short YMin;
	public ushort Flags;
	public short XMax;
	public short YMax;
	public ushort UnitsPerEm;
	public ushort MacStyle;
	public ushort LowestRecPpem;
	public short FontDirectionHint;
	public short IndexToLocFormat;
	public short GlyphDataFormat;
}
