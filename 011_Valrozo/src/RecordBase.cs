/*
 * Keeps a record's payload as a byte array and offers accessors over it. Writers grow the array
 * through Reserve as needed, while readers index it directly and fail past its end. Sizing and
 * writing both call Prepare first, and reading, or building from a stream, calls Restore
 * afterwards. Subclasses therefore keep their fields and the bytes in step through those two
 * overrides. Many members are alternative names forwarding to one implementation, so a change to
 * that implementation reaches all of them.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// Base of the records that keep their payload as bytes (rawData): Prepare fills the bytes from the
/// fields before the record is written, Restore fills the fields from the bytes after it is read.
/// </summary>
internal abstract class RecordBase : RecordBase2
{
	protected RecordBase()
	{
	}

	protected RecordBase(int length)
		: base(length)
	{
	}

	protected RecordBase(Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		// Runs after the base constructor, so the fields are filled from the payload it loaded.
		this.Restore();
	}

	/// <summary>Writes the fields into the payload bytes.</summary>
	public virtual void Prepare(SerializationContext context)
	{
	}

	/// <summary>Reads the fields from the payload bytes.</summary>
	public virtual void Restore()
	{
	}

	internal override int GetSize(SerializationContext context)
	{
		// Prepare runs here so the size reflects the current fields, and a null payload counts as
		// 0 bytes. WriteFields calls Prepare again, so Prepare can run twice per write and must
		// give the same bytes both times.
		this.Prepare(context);
		return this.rawData == null ? 0 : this.rawData.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.Prepare(context);
		base.WriteFields(accessor, offset, context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// The base read comes first so that Restore parses the bytes just loaded.
		base.ReadFields(accessor, offset, length, context);
		this.Restore();
	}

	internal virtual bool IsFixedWidth
	{
		get { return false; }
	}

	internal virtual bool HasPendingFlags()
	{
		return false;
	}

	public virtual object DeepCopy()
	{
		return this.Clone();
	}

	internal int a2()
	{
		return this.recordTypeId;
	}

	internal void a8()
	{
		this.Restore();
	}

	#region Payload bytes

	internal byte[] m_pBytes
	{
		get { return this.rawData; }
		set { this.rawData = value; }
	}

	internal byte[] data
	{
		get { return this.rawData; }
		set { this.rawData = value; }
	}

	internal byte[] RawData
	{
		get { return this.rawData; }
		set { this.rawData = value; }
	}

	internal byte[] Buffer
	{
		get { return this.rawData; }
		set { this.rawData = value; }
	}

	internal bool GetDirectMode()
	{
		// GetDirectMode and IsUpdating both return az(), and the three setters below all pass
		// their value to p.
		return this.az();
	}

	internal void SetDirectMode(bool value)
	{
		this.p(value);
	}

	internal bool IsUpdating()
	{
		return this.az();
	}

	internal void SetUpdating(bool value)
	{
		this.p(value);
	}

	internal void SetHasExtraData(bool value)
	{
		this.p(value);
	}

	internal void Reset()
	{
		// Uses an empty array rather than null, so later writes grow from zero and GetSize returns
		// 0.
		this.rawData = new byte[0];
		this.dataSize = 0;
	}

	/// <summary>Grows the payload bytes to hold end bytes.</summary>
	private void Reserve(int end)
	{
		// The array grows to exactly end bytes and never shrinks, and new bytes start as zero.
		// Writing a ushort at offset 10 of an 8-byte payload grows it to 12, leaving bytes 8 and 9
		// zero.
		if (this.rawData == null)
		{
			this.rawData = new byte[end];
		}
		else if (this.rawData.Length < end)
		{
			byte[] grown = new byte[end];
			System.Buffer.BlockCopy(this.rawData, 0, grown, 0, this.rawData.Length);
			this.rawData = grown;
		}
	}

	internal void a(int offset, byte value)
	{
		this.Reserve(offset + 1);
		this.rawData[offset] = value;
	}

	internal void WriteByte(int offset, byte value)
	{
		this.a(offset, value);
	}

	internal void SetBiffData(int offset, byte value)
	{
		this.a(offset, value);
	}

	internal byte ReadByte(int offset)
	{
		// Readers never call Reserve, so an offset past the payload throws.
		return this.rawData[offset];
	}

	internal void a(int offset, ushort value)
	{
		this.Reserve(offset + 2);
		// Low byte first: 0x1234 is stored as 0x34, then 0x12.
		this.rawData[offset] = (byte)value;
		this.rawData[offset + 1] = (byte)(value >> 8);
	}

	internal void WriteUInt16(int offset, ushort value)
	{
		this.a(offset, value);
	}

	internal void SetLittleEndian(int offset, ushort value)
	{
		this.a(offset, value);
	}

	internal ushort q(int offset)
	{
		return (ushort)(this.rawData[offset] | (this.rawData[offset + 1] << 8));
	}

	internal ushort ReadUInt16(int offset)
	{
		return this.q(offset);
	}

	internal ushort GetLittleEndianUInt16(int offset)
	{
		return this.q(offset);
	}

	internal void a(int offset, uint value)
	{
		this.Reserve(offset + 4);
		System.Buffer.BlockCopy(BitConverter.GetBytes(value), 0, this.rawData, offset, 4);
	}

	internal void a(int offset, int value)
	{
		// The cast keeps the bits, so -1 is stored as four 0xFF bytes.
		this.a(offset, (uint)value);
	}

	internal void g(int offset, int value)
	{
		this.a(offset, (uint)value);
	}

	internal void WriteUInt32(int offset, uint value)
	{
		this.a(offset, value);
	}

	internal void WriteInt32(int offset, int value)
	{
		this.a(offset, (uint)value);
	}

	internal uint t(int offset)
	{
		return BitConverter.ToUInt32(this.rawData, offset);
	}

	internal uint ReadUInt32(int offset)
	{
		return this.t(offset);
	}

	internal void SetBiffData(int offset, double value)
	{
		this.Reserve(offset + 8);
		System.Buffer.BlockCopy(BitConverter.GetBytes(value), 0, this.rawData, offset, 8);
	}

	/// <summary>Sets or clears one bit of the byte at offset.</summary>
	internal void a(int offset, bool value, int bit)
	{
		this.Reserve(offset + 1);
		if (value)
		{
			// Bit 3 ORs in the mask 0x08. Clearing ANDs with its complement 0xF7, which leaves the
			// other bits untouched.
			this.rawData[offset] |= (byte)(1 << bit);
		}
		else
		{
			this.rawData[offset] &= (byte)~(1 << bit);
		}
	}

	internal void WriteBool(int offset, bool value, int bit)
	{
		this.a(offset, value, bit);
	}

	internal bool f(int offset, int bit)
	{
		return (this.rawData[offset] & (1 << bit)) != 0;
	}

	internal bool HasBit(int offset, int bit)
	{
		return this.f(offset, bit);
	}

	internal bool GetBit(int offset, int bit)
	{
		return this.f(offset, bit);
	}

	internal void SetBit(int offset, bool value, int bit)
	{
		this.a(offset, value, bit);
	}

	internal void a(int offset, byte[] data, int start, int count)
	{
		this.Reserve(offset + count);
		System.Buffer.BlockCopy(data, start, this.rawData, offset, count);
	}

	internal void b(int offset, byte[] data)
	{
		this.a(offset, data, 0, data.Length);
	}

	internal void WriteByteArray(int offset, byte[] data)
	{
		this.a(offset, data, 0, data.Length);
	}

	internal void SetBiffData(int offset, byte[] data)
	{
		this.a(offset, data, 0, data.Length);
	}

	internal void WriteBytes(int offset, byte[] data, int start, int count)
	{
		this.a(offset, data, start, count);
	}

	internal byte[] e(int offset, ushort count)
	{
		byte[] data = new byte[count];
		// Copies exactly count bytes into a new array, so the result does not alias the payload.
		System.Buffer.BlockCopy(this.rawData, offset, data, 0, count);
		return data;
	}

	/// <summary>Writes a rectangle as four 16-bit values: top, bottom, left, right.</summary>
	internal void a(int offset, Bounds value)
	{
		// Four consecutive 16-bit values at +0, +2, +4 and +6, each cast to ushort.
		this.a(offset, (ushort)value.Top);
		this.a(offset + 2, (ushort)value.Bottom);
		this.a(offset + 4, (ushort)value.Left);
		this.a(offset + 6, (ushort)value.Right);
	}

	internal Bounds n(int offset)
	{
		// Reads the same four offsets and passes them to Bounds in the order +0, +4, +2, +6.
		return new Bounds(this.q(offset), this.q(offset + 4), this.q(offset + 2), this.q(offset + 6));
	}

	#endregion

	#region Strings

	/// <summary>Writes UTF-16 characters without a length and returns the bytes written.</summary>
	internal int SetUnicodeString(int offset, string text)
	{
		// Null and empty both write nothing and return 0, leaving the payload length unchanged.
		if (string.IsNullOrEmpty(text))
		{
			return 0;
		}
		byte[] bytes = Encoding.Unicode.GetBytes(text);
		this.a(offset, bytes, 0, bytes.Length);
		return bytes.Length;
	}

	internal int WriteUnicodeString(int offset, string text)
	{
		return this.SetUnicodeString(offset, text);
	}

	internal string GetUnicodeString(int offset, ushort count)
	{
		// count is in characters, so twice as many bytes are decoded.
		return Encoding.Unicode.GetString(this.rawData, offset, count * 2);
	}

	internal string GetUnicodeString(ref int offset, ushort count)
	{
		string text = this.GetUnicodeString(offset, count);
		offset += count * 2;
		return text;
	}

	internal string ReadString(int offset, int count)
	{
		return Encoding.Unicode.GetString(this.rawData, offset, count * 2);
	}

	/// <summary>
	/// Writes an XLUnicodeString (character count, a flag byte, UTF-16 characters) and returns the
	/// bytes written.
	/// </summary>
	internal int a(int offset, string text)
	{
		// Null is written as an empty string: count 0, flag 1, no characters, and a return of 3.
		// "AB" writes count 2, flag 1 and four bytes, returning 7.
		text = text ?? string.Empty;
		this.a(offset, (ushort)text.Length);
		this.a(offset + 2, (byte)1);
		return 3 + this.SetUnicodeString(offset + 3, text);
	}

	internal void a(ref int offset, string text)
	{
		// Advances offset past the string just written, so successive writes can follow one
		// another.
		offset += this.a(offset, text);
	}

	internal void SetBiffData(int offset, string text)
	{
		this.a(offset, text);
	}

	/// <summary>Reads an XLUnicodeString, compressed (one byte a character) or not.</summary>
	internal string a(ref int offset, out bool unicode)
	{
		int count = this.q(offset);
		// Only bit 0 of the flag byte decides the width; the other bits are ignored.
		unicode = (this.rawData[offset + 2] & 1) != 0;
		offset += 3;
		// Compressed text is decoded one byte per character with RecordBase2.a(). Count 3 with
		// flag 0 consumes 3 + 3 = 6 bytes, while flag 1 consumes 3 + 6 = 9.
		string text = unicode ? Encoding.Unicode.GetString(this.rawData, offset, count * 2) : RecordBase2.a().GetString(this.rawData, offset, count);
		offset += unicode ? count * 2 : count;
		return text;
	}

	/// <summary>Writes an XLUnicodeString, compressed or not, and moves past it.</summary>
	internal void b(ref int offset, string text, bool unicode)
	{
		text = text ?? string.Empty;
		this.a(offset, (ushort)text.Length);
		this.a(offset + 2, (byte)(unicode ? 1 : 0));
		// The flag byte records which form was chosen, so the reader above decodes the string back
		// the same way.
		byte[] bytes = unicode ? Encoding.Unicode.GetBytes(text) : RecordBase2.a().GetBytes(text);
		this.a(offset + 3, bytes, 0, bytes.Length);
		offset += 3 + bytes.Length;
	}

	internal string a(int offset, out int length)
	{
		int start = offset;
		string text = this.l(ref offset);
		// The length is the bytes consumed, header included, so "AB" uncompressed gives 7.
		length = offset - start;
		return text;
	}

	internal string l(ref int offset)
	{
		bool unicode;
		return this.a(ref offset, out unicode);
	}

	internal string GetString(int offset, out int size)
	{
		int start = offset;
		string text = this.l(ref offset);
		size = offset - start;
		return text;
	}

	#endregion
}
