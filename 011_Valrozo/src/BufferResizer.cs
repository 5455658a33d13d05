using System;
using System.Collections;
using System.IO;
using System.Text;

/// <summary>
/// 0x00FC SST [MS-XLS 2.4.265]: the shared strings of the workbook (a string, or a SortedIntMap with its
/// formatting runs), the number of cells that use them (cstTotal) and their number (cstUnique). Strings that do
/// not fit in the record go on in CONTINUE records: a string's header never splits, its characters go on
/// behind a new flags byte, its runs go on as they are. The positions where the strings were written are kept
/// for EXTSST (ChunkIndex). The static helper gives a scratch buffer at least the requested size.
/// </summary>
internal class BufferResizer : RecordBase2
{
	private uint total;
	private object[] entries = new object[0];
	private int unique;
	// payload pieces of the record and of the CONTINUE records read after it, parsed on first use
	private ArrayList pieces;
	private long[] positions;
	private ushort[] offsets;

	public BufferResizer()
	{
		this.SetRecordType(252);
	}

	/// <summary>Makes <paramref name="buffer"/> at least <paramref name="length"/> bytes long.</summary>
	internal static void a(ref byte[] buffer, int length)
	{
		if (buffer == null || buffer.Length < length)
		{
			buffer = new byte[length];
		}
	}

	internal void a(object[] value)
	{
		this.entries = value;
		this.pieces = null;
	}

	internal object[] j()
	{
		if (this.pieces != null)
		{
			this.Parse();
		}
		return this.entries;
	}

	internal void a(uint value)
	{
		this.total = value;
	}

	internal uint i()
	{
		return this.total;
	}

	/// <summary>The number of unique strings; the record's count while its CONTINUE records are still being added.</summary>
	internal uint h()
	{
		return this.pieces != null ? (uint)this.unique : (uint)this.j().Length;
	}

	/// <summary>The stream position and the offset in its record where string <paramref name="index"/> was written.</summary>
	internal bool GetPosition(int index, out long position, out ushort offset)
	{
		position = 0;
		offset = 0;
		if (this.positions == null || index >= this.positions.Length)
		{
			return false;
		}
		position = this.positions[index];
		offset = this.offsets[index];
		return true;
	}

	/// <summary>The payload of a CONTINUE record that follows the SST record.</summary>
	internal void AddContinuation(byte[] payload)
	{
		if (this.pieces != null)
		{
			this.pieces.Add(payload);
		}
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.total = accessor.ReadUInt32(offset);
		this.unique = accessor.ReadInt32(offset + 4);
		byte[] data = new byte[Math.Max(0, length - 8)];
		accessor.WriteBytes(offset + 8, data, 0, data.Length);
		this.pieces = new ArrayList();
		this.pieces.Add(data);
	}

	/// <summary>Reads the strings from the record's pieces.</summary>
	private void Parse()
	{
		PieceReader reader = new PieceReader(this.pieces);
		this.pieces = null;
		ArrayList strings = new ArrayList(this.unique);
		for (int n = 0; n < this.unique && !reader.AtEnd(); n++)
		{
			int count = reader.ReadUInt16();
			byte flags = reader.ReadByte();
			int runs = (flags & 0x08) != 0 ? reader.ReadUInt16() : 0;
			int extra = (flags & 0x04) != 0 ? reader.ReadInt32() : 0;
			string text = reader.ReadChars(count, (flags & 0x01) != 0);
			byte[] runBytes = reader.ReadBytes(4 * runs);
			reader.ReadBytes(extra);
			if (runs > 0)
			{
				SortedIntMap map = SortedIntMap.FromLabel(text);
				map.LoadFrom(runBytes);
				strings.Add(map);
			}
			else
			{
				strings.Add(text);
			}
		}
		this.entries = strings.ToArray();
	}

	/// <summary>
	/// The bytes the record writes after its header: its own payload and its CONTINUE records with their headers, so
	/// that a record list lays the records after it out where they are written.
	/// </summary>
	internal override int GetSize(SerializationContext context)
	{
		int size = -4;
		foreach (byte[] record in this.Build(0))
		{
			size += record.Length;
		}
		return size;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		byte[][] records = this.Build(offset - 4);
		accessor.WriteByteRange(offset, records[0], 4, records[0].Length - 4);
		this.dataSize = records[0].Length - 4;
	}

	/// <summary>Writes the SST record and its CONTINUE records; returns the bytes written.</summary>
	public override int WriteTo(BinaryWriter writer, BinaryAccessor accessor, IStreamWriter encryptor, int offset)
	{
		byte[][] records = this.Build(offset);
		int written = 0;
		foreach (byte[] record in records)
		{
			if (encryptor != null)
			{
				encryptor.ApplyKeystreamBytes(record, 4, record.Length - 4, offset + written + 4);
			}
			writer.Write(record);
			written += record.Length;
		}
		return written;
	}

	/// <summary>The SST record and its CONTINUE records, headers included, as written at stream position <paramref name="offset"/>.</summary>
	private byte[][] Build(int offset)
	{
		object[] strings = this.j();
		this.positions = new long[strings.Length];
		this.offsets = new ushort[strings.Length];
		ArrayList records = new ArrayList();
		MemoryStream current = new MemoryStream();
		long start = offset;
		BeginRecord(current, 252);
		Write(current, BitConverter.GetBytes(this.total));
		Write(current, BitConverter.GetBytes(strings.Length));
		for (int n = 0; n < strings.Length; n++)
		{
			string text = strings[n] as string ?? ((SortedIntMap)strings[n]).Label();
			byte[] runs = strings[n] is SortedIntMap ? ((SortedIntMap)strings[n]).ToBytes() : null;
			bool wide = IsWide(text);
			int charSize = wide ? 2 : 1;
			int header = 3 + (runs != null ? 2 : 0);
			if (Room(current) < header + (text.Length > 0 ? charSize : 0))
			{
				start = EndRecord(records, current, start);
				BeginRecord(current, 60);
			}
			this.positions[n] = start + current.Length;
			this.offsets[n] = (ushort)current.Length;
			Write(current, BitConverter.GetBytes((ushort)text.Length));
			current.WriteByte((byte)((wide ? 0x01 : 0) | (runs != null ? 0x08 : 0)));
			if (runs != null)
			{
				Write(current, BitConverter.GetBytes((ushort)(runs.Length / 4)));
			}
			byte[] chars = wide ? Encoding.Unicode.GetBytes(text) : RecordBase2.GetEncoding().GetBytes(text);
			int done = 0;
			while (done < chars.Length)
			{
				if (Room(current) < charSize)
				{
					start = EndRecord(records, current, start);
					BeginRecord(current, 60);
					current.WriteByte(wide ? (byte)1 : (byte)0);
				}
				int part = Math.Min(chars.Length - done, Room(current) / charSize * charSize);
				current.Write(chars, done, part);
				done += part;
			}
			for (int r = 0; runs != null && r < runs.Length; r += 4)
			{
				if (Room(current) < 4)
				{
					start = EndRecord(records, current, start);
					BeginRecord(current, 60);
				}
				current.Write(runs, r, 4);
			}
		}
		EndRecord(records, current, start);
		return (byte[][])records.ToArray(typeof(byte[]));
	}

	private static bool IsWide(string text)
	{
		foreach (char c in text)
		{
			if (c > 0xFF)
			{
				return true;
			}
		}
		return false;
	}

	private static int Room(MemoryStream record)
	{
		return MaxPayload + 4 - (int)record.Length;
	}

	private static void BeginRecord(MemoryStream record, int type)
	{
		record.SetLength(0);
		Write(record, BitConverter.GetBytes((ushort)type));
		Write(record, new byte[2]);
	}

	/// <summary>Closes the record (its length in the header) and returns the stream position after it.</summary>
	private static long EndRecord(ArrayList records, MemoryStream record, long start)
	{
		byte[] bytes = record.ToArray();
		BitConverter.GetBytes((ushort)(bytes.Length - 4)).CopyTo(bytes, 2);
		records.Add(bytes);
		return start + bytes.Length;
	}

	private static void Write(MemoryStream stream, byte[] bytes)
	{
		stream.Write(bytes, 0, bytes.Length);
	}

	public override object Clone()
	{
		BufferResizer copy = (BufferResizer)base.Clone();
		copy.entries = (object[])this.j().Clone();
		copy.positions = null;
		copy.offsets = null;
		return copy;
	}

	/// <summary>Reads the payload pieces as one run of bytes; characters start over behind a flags byte in each new piece.</summary>
	private class PieceReader
	{
		private ArrayList pieces;
		private int piece;
		private int position;

		public PieceReader(ArrayList pieces)
		{
			this.pieces = pieces;
		}

		private byte[] Current
		{
			get { return (byte[])this.pieces[this.piece]; }
		}

		public bool AtEnd()
		{
			while (this.piece < this.pieces.Count && this.position >= this.Current.Length)
			{
				this.piece++;
				this.position = 0;
			}
			return this.piece >= this.pieces.Count;
		}

		public byte ReadByte()
		{
			this.AtEnd();
			return this.Current[this.position++];
		}

		public int ReadUInt16()
		{
			return this.ReadByte() | (this.ReadByte() << 8);
		}

		public int ReadInt32()
		{
			return this.ReadUInt16() | (this.ReadUInt16() << 16);
		}

		public byte[] ReadBytes(int count)
		{
			byte[] bytes = new byte[count];
			for (int i = 0; i < count; i++)
			{
				bytes[i] = this.ReadByte();
			}
			return bytes;
		}

		public string ReadChars(int count, bool wide)
		{
			StringBuilder text = new StringBuilder(count);
			while (text.Length < count)
			{
				if (this.position >= this.Current.Length)
				{
					this.piece++;
					this.position = 0;
					wide = (this.ReadByte() & 0x01) != 0;
				}
				text.Append(wide ? (char)(this.Current[this.position] | (this.Current[this.position + 1] << 8)) : (char)this.Current[this.position]);
				this.position += wide ? 2 : 1;
			}
			return text.ToString();
		}
	}
}
