/*
 * Keeps one layout record's offsets, sizes, index pair, range and hidden/locked flags, and moves
 * them between fields and a stream in a compact or a full form. ReadBody picks the form from the
 * dataSize already set, and WriteBody picks it from isCompact and then sets dataSize to match, so
 * GetRecordSize agrees with what was written. The X and Y offsets share one 32-bit value and the
 * sizes share another, one axis per 16-bit half.
 */
using System;
using System.IO;
using System.Collections;

using BYTE		= System.Byte;
using BOOL		= System.Boolean;
using WORD		= System.UInt16;
using DWORD		= System.UInt32;
using INT		= System.Int32;
using LONG		= System.Int32;
using UINT		= System.UInt32;

using ULONG		= System.UInt32;
using LPCSTR	= System.String;
using LPCWSTR	= System.String;
using LPARAM	= System.Int32;
using UINT_PTR	= System.UInt32;
using SIZE_T	= System.UInt32;

internal class LayoutRecord : Record
{
	private const DWORD  LowMask		= 0x0000FFFF;
	private const DWORD  HighMask		= 0xFFFF0000;
	//
	private const INT	HighShift		= 16;
	/// <summary>
	/// 18 matches a 2-byte flags word plus four 4-byte values (indices, offsets, range, sizes); 8
	/// matches indices and offsets alone.
	/// </summary>
	private const INT	FullLength		= 18;
	private const INT	CompactLength	= 8;

	[FieldLayout(0, 0, FieldKind.Packed)]private BOOL isHidden;
	[FieldLayout(0, 1, FieldKind.Packed)]private BOOL isLocked;
	/// <summary>
	/// isMarked lives only in memory, because neither ReadBody nor WriteBody touches it.
	/// </summary>
	private BOOL isMarked;
	private BOOL isCompact;
	private INT sizeY;
	private INT sizeX;
	private INT offsetY;
	private INT offsetX;
	[FieldLayout(2, 4)]private DWORD indices;
	[FieldLayout(10, 4)]private DWORD range;
	[FieldLayout(0, 2)]private WORD flags;

	public LayoutRecord(Record iParent) :
		base(iParent)
	{
	}

	public LayoutRecord(Record iParent, byte[] value, INT offset) :
		base(iParent, value, offset)
	{
	}

	internal override INT GetRecordSize(SerializationContext iDocument)
	{
		if(this.isCompact)
		{
			return CompactLength;
		}
		return FullLength;
	}

	public override void WriteBody(Stream stream, INT position, ArrayList colSerializedXF, ArrayList colSerializedFont)
	{	
		DWORD unionA = 0;
		DWORD unionB = 0;

		RecordBase2.a(ref unionA, LowMask, (UINT)this.offsetX);
		// offsetY is shifted before the high mask is applied, so 5 becomes 0x00050000; any bits
		// above bit 15 are shifted out of the INT and lost.
		RecordBase2.a(ref unionA, HighMask, (UINT)(this.offsetY << HighShift));

		RecordBase2.a(ref unionB, LowMask, (UINT)this.sizeX);
		RecordBase2.a(ref unionB, HighMask, (UINT)(this.sizeY << HighShift));

		if(!this.isCompact)
		{
			this.dataSize = FullLength;

			// Bits 0 and 1 are the positions ReadBody reads back with GetBit, and the flags word
			// is rebuilt from isHidden and isLocked only on a full write.
			a(ref this.flags, this.isHidden, 0);
			a(ref this.flags, this.isLocked, 1);

			Record.a(stream, this.flags);
			Record.a(stream, this.indices);
			Record.a(stream, unionA);
			Record.a(stream, this.range);
			Record.a(stream, unionB);

			return;
		}

		// The compact form carries no flags, range or sizes, so those values are not written.
		this.dataSize = CompactLength;

		Record.a(stream, this.indices);
		Record.a(stream, unionA);
	}

	public override void ReadBody(Stream stream)
	{
		DWORD unionA;
		DWORD unionB = 0;

		// Only dataSize chooses the form, and any size other than 8 reads the full layout.
		this.isCompact = (this.dataSize == CompactLength);

		if(this.isCompact)
		{
			this.indices = Record.b(stream);
			// In the compact form unionB stays 0, so sizeX and sizeY come out as 0 below.
			unionA = Record.b(stream);
		}
		else
		{
			this.flags = Record.c(stream);

			this.isHidden = RecordBase2.GetBit(this.flags, 0);
			this.isLocked = RecordBase2.GetBit(this.flags, 1);

			this.indices = Record.b(stream);
			unionA = Record.b(stream);

			this.range = Record.b(stream);
			unionB = Record.b(stream);
		}

		this.offsetX = (INT)RecordBase2.a(unionA, LowMask);
		// The high half is shifted down as a UINT, so 0x00050003 yields offsetY 5 with no sign
		// extension.
		this.offsetY = (INT)((UINT)RecordBase2.a(unionA, HighMask) >> HighShift);

		this.sizeX = (INT)RecordBase2.a(unionB, LowMask);
		this.sizeY = (INT)((UINT)RecordBase2.a(unionB, HighMask) >> HighShift);
	}

	public INT SizeY()
	{
		return this.sizeY;
	}

	public void SizeY(INT value)
	{
		this.sizeY = value;
	}

	public INT SizeX()
	{
		return this.sizeX;
	}

	public void SizeX(INT value)
	{
		this.sizeX = value;
	}

	public BOOL IsVisible()
	{
		// Visibility is stored inverted as isHidden, and the unlocked state as isLocked.
		return !this.isHidden;
	}

	public void IsVisible(BOOL value)
	{
		this.isHidden = !value;
	}

	public BOOL IsCompact()
	{
		return this.isCompact;
	}

	public void IsCompact(BOOL value)
	{
		this.isCompact = value;
	}

	public BOOL IsUnlocked()
	{
		return !this.isLocked;
	}

	public void IsUnlocked(BOOL value)
	{
		this.isLocked = !value;
	}

	public INT FirstIndex()
	{
		return (INT)RecordBase2.a(this.indices, LowMask);
	}

	public void FirstIndex(INT value)
	{
		RecordBase2.a(ref this.indices, LowMask, (UINT)value);
	}

	public INT SecondIndex()
	{
		return (INT)((UINT)RecordBase2.a(this.indices, HighMask) >> HighShift);
	}

	public void SecondIndex(INT value)
	{
		// The value is shifted into the high half first, so 2 becomes 0x00020000 and only its low
		// 16 bits survive.
		RecordBase2.a(ref this.indices, HighMask, (UINT)(value << HighShift));
	}

	public BOOL IsMarked()
	{
		return this.isMarked;
	}

	public void IsMarked(BOOL value)
	{
		this.isMarked = value;
	}

	public WORD Flags()
	{
		return this.flags;
	}

	public void Flags(WORD value)
	{
		this.flags = value;
	}

	public INT RangeStart()
	{
		return (INT)RecordBase2.a(this.range, LowMask);
	}

	public void RangeStart(INT value)
	{
		RecordBase2.a(ref this.range, LowMask, (UINT)value);
	}

	public INT RangeEnd()
	{
		return (INT)((UINT)RecordBase2.a(this.range, HighMask) >> HighShift);
	}

	public void RangeEnd(INT value)
	{
		RecordBase2.a(ref this.range, HighMask, (UINT)(value << HighShift));
	}

	public INT OffsetY()
	{
		return this.offsetY;
	}

	public void OffsetY(INT value)
	{
		this.offsetY = value;
	}

	public INT OffsetX()
	{
		return this.offsetX;
	}

	public void OffsetX(INT value)
	{
		this.offsetX = value;
	}

	// The short names of the setters, in their declaration order.
	internal void a(BOOL value) { this.IsVisible(value); }
	internal void a(INT value) { this.SizeY(value); }
	internal void d(INT value) { this.SecondIndex(value); }
	internal void h(INT value) { this.OffsetX(value); }
}
