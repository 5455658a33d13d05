/*
 * Provides a registry preloaded with four case-insensitive string-to-value entries, and an
 * abstract byte-buffer accessor that reads and writes integers, rectangles, flagged strings and
 * bits at indexes. Subclasses supply the primitive reads and writes. The concrete helpers here
 * build composite layouts from those primitives, and most of them return or advance an index past
 * the bytes consumed so calls can be chained.
 */
using System;
using System.Drawing;
using System.Text;
using System.IO;

#region class DefaultValueRegistry

internal class DefaultValueRegistry : ValueRegistry
{
	#region Constructor
	/// <summary>
	/// The constructor is private so Instance is the only object. Keys are matched
	/// case-insensitively by the base table, and adding a duplicate key would throw.
	/// </summary>
	private DefaultValueRegistry()
	{   
		entries.Add("e0",  Anchor.a);
		entries.Add("u0",  Anchor.b);
		entries.Add("u2", Anchor.c);
		entries.Add("u1",    Anchor.d);
	}
	#endregion

	internal static DefaultValueRegistry Instance = new DefaultValueRegistry();
}
#endregion

#region class BinaryAccessor
internal abstract class BinaryAccessor : IDisposable
{
	protected BinaryAccessor()
	{
	}

	internal abstract void Flush();

	internal abstract void FillRange(int index, int count, int value);

	internal abstract void WriteBytes(int index, byte[] buffer, int offset, int count);

	internal abstract BinaryAccessor Duplicate();

	internal abstract void CopyTo2(int index, BinaryAccessor target, int targetIndex, int count);

	internal abstract void ClearAt(int index);

	internal abstract void SetRange(int index, int count, int value);

	internal abstract void ReadInto(BinaryReader reader, int index, int count, byte[] buffer);

	internal abstract byte ReadByte(int index);

	internal abstract short ReadInt16(int index);

	internal abstract int ReadInt32(int index);

	internal abstract long ReadInt64(int index);

	internal abstract string ReadString(int index, int count, Encoding encoding, bool isHighByte);

	internal abstract void WriteBool(int index, bool value, int bit);

	internal abstract void WriteByte(int index, byte value);

	internal abstract void WriteByteRange(int index, byte[] buffer, int offset, int count);

	internal abstract void WriteDouble(int index, double value);

	internal abstract void WriteInt16(int index, short value);

	internal abstract void WriteInt32(int index, int value);

	internal abstract void WriteInt64(int index, long value);

	internal abstract void WriteStringWithFlag(ref int index, string text, bool NBSP);

	internal abstract void Commit();

	internal abstract int Size { get; }

	internal abstract bool IsReadOnly { get; }

	public void Dispose()
	{
		this.ReleaseResources();
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Runs the same release path as Dispose when the object is collected without being disposed.
	/// Dispose suppresses this finalizer so resources are not released twice.
	/// </summary>
	~BinaryAccessor()
	{
		this.Dispose();
	}

	internal virtual void ReleaseResources()
	{
	}

	internal void ReadIntoWithCallback(BinaryReader reader, int index, int count, byte[] buffer, IBlockWriter blockWriter)
	{
		// The stream position is captured before ReadInto moves it, so the block writer receives
		// where the range started. Without a block writer no position is needed and num stays 0.
		long num = 0;

		if (blockWriter != null)
		{
			num = reader.BaseStream.Position;
		}

		ReadInto(reader, index, count, buffer);

		if (blockWriter != null)
		{
			blockWriter.ApplyKeystream(this, index, count, num);
		}
	}

	/// <summary>
	/// Fields are stored as four 16-bit values in the order Top, Bottom, Left, Right at offsets 0,
	/// 2, 4 and 6, and WriteRectFields uses the same order.
	/// </summary>
	internal Bounds ReadRectFields(int index)
	{
		Bounds sizeU = new Bounds();
		sizeU.Top = this.ReadUInt16(index);
		sizeU.Bottom = this.ReadUInt16(index + 2);
		sizeU.Left = this.ReadUInt16(index + 4);
		sizeU.Right = this.ReadUInt16(index + 6);
		return sizeU;
	}

	internal Rectangle ReadRectangle(int index)
	{
		ushort top;
		ushort bottom;
		ushort left;	
		ushort right;

		top = this.ReadUInt16(index);
		bottom = this.ReadUInt16(index + 2);
		left = this.ReadUInt16(index + 4);
		right = this.ReadUInt16(index + 6);

		return Rectangle.FromLTRB(left, top, right, bottom);
	}

	/// <summary>
	/// Returns the index just past the written bytes, so a five-byte buffer written at 10 yields
	/// 15.
	/// </summary>
	internal int WriteBytesAdvance(int index, byte[] buffer)
	{
		int length = 0;

		if ( buffer == null ) 
			throw new ArgumentNullException("buffer");

		length = buffer.Length;

		this.WriteBytes(index, buffer, 0, length);
			
		return index + length;
	}

	internal int WriteBytesCount(int index, byte[] buffer, int count)
	{
		if (buffer == null)
			throw new ArgumentNullException("buffer");

		this.WriteBytes(index, buffer, 0, count);

		return index + count;
	}

	/// <summary>
	/// Tests one bit of the byte at index. For example, byte 0x0A with bit 3 masks to 0x08, so the
	/// result is true, while bit 2 gives false.
	/// </summary>
	internal bool HasBit(int index, int bit)
	{
		if (bit < 0 || bit > 7) 
		{
			throw new ArgumentOutOfRangeException("bit", bit, "bit");
		}
		int num = ReadByte(index);
		int num2 = (1 << bit);
		return ((num & (1 << bit)) == num2);
	}

	internal bool HasValue(int index)
	{
		return (this.ReadByte(index) != 0);
	}

	internal virtual double ReadDouble(int index)
	{
		return BitConverter.Int64BitsToDouble(this.ReadInt64(index));
	}

	internal virtual string ReadEncodedString(int index, int count, out int size, bool byteCount)
	{
		// A nonzero first byte marks double-byte text. When byteCount is false the count is in
		// characters, so the byte size doubles: 6 characters become 12 bytes.
		bool isDBCS = (this.ReadByte(index) != 0);

		if (isDBCS && byteCount)
		{
			size = count;
		}
		else if (isDBCS)
		{
			size = (count + count);
		}
		else
		{
			size = count;
		}

		byte[] buffer = new byte[size];

		this.WriteBytesAdvance(index + 1, buffer);

		Encoding encoding;

		if (isDBCS)
		{
			encoding = Encoding.Unicode;
		}
		else
		{
			encoding = RecordBase2.a();
		}

		return encoding.GetString(buffer);
	}

	/// <summary>
	/// The layout is a 16-bit character count, a flag byte, then the text, and size covers all
	/// three. A count of 5 with the flag set gives 3 + 10 = 13 bytes, and without the flag gives 8.
	/// </summary>
	internal virtual string ReadPrefixedString(int index, out int size)
	{
		ushort count;
		bool flag;

		count = this.ReadUInt16(index);
		index += 2;
		flag = this.HasValue(index);
		index++;

		if (flag)
		{
			size = 3 + count * 2;
		}
		else
		{
			size = 3 + count;
		}

		int length = flag ? count * 2 : count;

		Encoding encoding = flag ? Encoding.Unicode : RecordBase2.a();

		return this.ReadString(index, length, encoding, flag);
	}

	internal virtual string ReadStringAdvance(ref int index)
	{
		int num;
		string str = this.ReadPrefixedString(index, out num);
        
		index = index + num;

		return str;
	}
       
	internal virtual string ReadCountedString(int index, out int size)
	{
		int length;
		ushort count;
		bool flag = false;

		// Same layout as ReadPrefixedString except the count is a single byte, so the header is
		// two bytes and size is 2 plus the text length.
		count = this.ReadByte(index);
		index++;
		flag = this.HasValue(index);
		index++;

		length = flag ? count * 2 : count;
		size = 2 + length;

		byte[] buffer = new byte[length];
		this.WriteBytes(index, buffer, 0, length);

		Encoding encoding = flag ? Encoding.Unicode : RecordBase2.a();

		return encoding.GetString(buffer, 0, length);
	}

	internal string ReadFixedString(ref int index, int count)
	{
		if (count > 0)
		{
			int num;
			string str = this.ReadEncodedString(index, count, out num, false);
			// The extra 1 skips the leading flag byte, which size excludes, so four single-byte
			// characters advance index by 5.
			index = index + (num + 1);
			return str;
		}
		return string.Empty;
	}

	/// <summary>
	/// Reinterprets the signed bits, so a stored -1 reads as 65535.
	/// </summary>
	internal ushort ReadUInt16(int index)
	{
		return (ushort)ReadInt16(index);
	}

	internal uint ReadUInt32(int index)
	{
		return (uint)ReadInt32(index);
	}

	internal void WriteRectFields(int index, Bounds value)
	{
		this.WriteUInt16(index, (ushort) value.Top);
		this.WriteUInt16(index + 2, (ushort) value.Bottom);
		this.WriteUInt16(index + 4, (ushort) value.Left);
		this.WriteUInt16(index + 6, (ushort) value.Right);
	}

	protected internal void WriteRectangle(int index, Rectangle value)
	{
		this.WriteUInt16(index, (ushort) value.Top);
		this.WriteUInt16(index + 2, (ushort) value.Bottom);
		this.WriteUInt16(index + 4, (ushort) value.Left);
		this.WriteUInt16(index + 6, (ushort) value.Right);
	}

	internal void WriteByteArray(int index, byte[] data)
	{
		this.WriteByteRange(index, data, 0, data.Length );
	}

	internal virtual void WriteTo(BinaryWriter writer, int index, int remaining, byte[] buffer)
	{
		if (writer == null)
			throw new ArgumentNullException("writer");

		int num = remaining;
		int count = buffer.Length;
		// Transfers data in chunks no larger than buffer. With 10 bytes remaining and a 4-byte
		// buffer, it moves 4, 4 and then 2 bytes.
		while (num > 0)
		{
			int amount = Math.Min(count, num);
			this.WriteBytes(index, buffer, 0, amount);
			writer.Write(buffer, 0, amount);
			index += amount;
			num -= amount;
		}
	}

	internal int WriteStringCount(int index, string text)
	{
		return WriteStringCountOpt(index, text, true);
	}

	internal int WriteStringCountOpt(int index, string text, bool NBSP)
	{
		int __index = index;
		
		this.WriteUnicodeStringOpt(ref index, text, NBSP );
		
		// Bytes written equal the distance index advanced, including the two-byte length prefix.
		return index - __index;
	}

	internal void WriteUnicodeString(ref int index, string text)
	{
		WriteUnicodeStringOpt(ref index, text, true);
	}

	internal void WriteUnicodeStringOpt(ref int index, string text, bool NBSP)
	{
		// A null text is recorded with length 0 before WriteStringWithFlag handles the rest.
		WriteUInt16(index, (ushort)(((text != null) ? text.Length : 0)));
		index = index + 2;

		WriteStringWithFlag(ref index, text, NBSP);
	}

	internal void WriteLengthPrefixedString(ref int index, string text)
	{
		// The length takes one byte, so the cast keeps only its low 8 bits, and text must be
		// non-null here.
		WriteByte(index, (byte)text.Length);
		index++;

		this.WriteStringRef(ref index, text);
	}

	internal virtual void WriteStringRef(ref int index, string text)
	{
		WriteStringWithFlag(ref index, text, true);
	}

	internal abstract void WriteUInt16(int index, ushort value);

	internal void WriteUInt32(int index, uint value)
	{
		this.WriteInt32(index, (int)value);
	}
}
#endregion
