using System;
using System.Collections;
using System.IO;

/// <summary>
/// Base of the Office Art (drawing) records [MS-ODRAW 2.2.1]: an 8-byte header (version in the low
/// 4 bits and instance in the high 12 bits of the first word, the record type, the body length) and
/// the body, which each kind reads in ReadBody and writes in WriteBody (setting <see cref="dataSize"/>).
/// Not the BIFF record base (<see cref="RecordBase2"/>): a drawing travels inside MSODRAWING and
/// MSODRAWINGGROUP records, and the client records (OBJ, TXO) that follow it come from a
/// <see cref="FrameOptions"/> loader.
/// </summary>
internal abstract class Record : ICloneable, IDisposable
{
	internal const int HeaderSize = 8;

	/// <summary>The body length: read from the header, or set by WriteBody.</summary>
	internal int dataSize;

	private int version;
	private int instance;
	private CommandId commandId;
	private Record parent;
	private FrameOptions loader;

	protected Record(Record parent)
	{
		this.parent = parent;
	}

	/// <summary>Reads the record (header and body) at <paramref name="offset"/> of <paramref name="data"/>.</summary>
	protected Record(Record parent, byte[] data, int offset)
		: this(parent)
	{
		this.a(data, offset);
	}

	protected Record(Record parent, byte[] data, int offset, FrameOptions loader)
		: this(parent)
	{
		this.loader = loader;
		this.a(data, offset);
	}

	/// <summary>Reads the record (header and body) at the position of <paramref name="stream"/>.</summary>
	protected Record(Record parent, Stream stream, FrameOptions loader)
		: this(parent)
	{
		this.loader = loader;
		this.f(stream);
	}

	#region Slots

	/// <summary>Writes the body; <paramref name="position"/> is the body's offset in the drawing, and a
	/// client record adds the offset where the drawing is cut to <paramref name="offsets"/> and the BIFF
	/// records that follow the cut to <paramref name="records"/>.</summary>
	public virtual void WriteBody(Stream stream, int position, ArrayList offsets, ArrayList records)
	{
		this.dataSize = 0;
	}

	/// <summary>Reads the body (<see cref="dataSize"/> bytes).</summary>
	public virtual void ReadBody(Stream stream)
	{
	}

	/// <summary>The body length in the given format.</summary>
	internal virtual int GetRecordSize(SerializationContext context)
	{
		return this.dataSize;
	}

	internal virtual bool HasPayload()
	{
		return false;
	}

	internal virtual bool IsFixedSize()
	{
		return false;
	}

	/// <summary>Takes the client records of the loader; the records that have client data override it.</summary>
	public virtual void ReloadEntries()
	{
	}

	protected virtual object CreateCopy()
	{
		return this.MemberwiseClone();
	}

	/// <summary>Closes the streams the record keeps.</summary>
	internal virtual void CloseBuffer()
	{
	}

	protected virtual void ReleaseResources()
	{
	}

	#endregion

	#region Header

	internal void i(int value)
	{
		this.version = value & 0x0F;
	}

	internal int GetVersion()
	{
		return this.version;
	}

	internal void j(int value)
	{
		this.instance = value & 0x0FFF;
	}

	internal int y()
	{
		return this.instance;
	}

	internal void a(CommandId id)
	{
		this.commandId = id;
	}

	internal void SetCommandId(CommandId id)
	{
		this.a(id);
	}

	internal CommandId w()
	{
		return this.commandId;
	}

	internal CommandId GetCommandId()
	{
		return this.w();
	}

	internal int bc()
	{
		return this.dataSize;
	}

	/// <summary>Sets the instance: the image records take their instance from their format's table.</summary>
	internal void SetLength(int value)
	{
		this.j(value);
	}

	internal Record x()
	{
		return this.parent;
	}

	internal FrameOptions v()
	{
		return this.loader;
	}

	internal void a(FrameOptions loader)
	{
		this.loader = loader;
	}

	private void WriteHeader(Stream stream)
	{
		if (this.commandId == 0)
		{
			this.commandId = Valrozo.Documents.Xls.ElementFactory.GetId(this);
		}
		Record.a(stream, (ushort)(this.version | (this.instance << 4)));
		Record.a(stream, (ushort)this.commandId);
		Record.a(stream, this.dataSize);
	}

	private void ReadHeader(Stream stream)
	{
		ushort first = Record.c(stream);
		this.version = first & 0x0F;
		this.instance = first >> 4;
		this.commandId = (CommandId)Record.c(stream);
		this.dataSize = Record.d(stream);
	}

	#endregion

	#region Reading and writing

	/// <summary>Reads the record (header and body) from the stream.</summary>
	internal void f(Stream stream)
	{
		this.ReadHeader(stream);
		long start = stream.Position;
		this.ReadBody(stream);
		stream.Position = start + this.dataSize;
	}

	/// <summary>Reads the record (header and body) at <paramref name="offset"/> of <paramref name="data"/>.</summary>
	internal void a(byte[] data, int offset)
	{
		this.f(new MemoryStream(data, offset, data.Length - offset, false));
	}

	/// <summary>Once the record is read, takes its client records from the loader.</summary>
	internal void s()
	{
		if (this.loader != null)
		{
			this.ReloadEntries();
		}
	}

	/// <summary>Writes the record (header and body) at the position of the stream; <paramref name="position"/>
	/// is the offset of its body in the drawing.</summary>
	internal void b(Stream stream, int position, ArrayList offsets, ArrayList records)
	{
		long start = stream.Position;
		stream.Position = start + HeaderSize;
		this.WriteBody(stream, position, offsets, records);
		long end = stream.Position;
		this.dataSize = (int)(end - start - HeaderSize);
		stream.Position = start;
		this.WriteHeader(stream);
		stream.Position = end;
	}

	internal void g(Stream stream)
	{
		this.b(stream, HeaderSize, null, null);
	}

	internal void Write(Stream stream)
	{
		this.g(stream);
	}

	#endregion

	#region Copies and disposal

	public object Clone()
	{
		return this.CreateCopy();
	}

	/// <summary>A copy of the record under another parent.</summary>
	internal Record b(Record parent)
	{
		Record copy = (Record)this.CreateCopy();
		copy.parent = parent;
		return copy;
	}

	public void Dispose()
	{
		this.CloseBuffer();
		this.ReleaseResources();
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Little-endian fields

	internal static void a(Stream stream, byte[] bytes)
	{
		stream.Write(bytes, 0, bytes.Length);
	}

	internal static void a(Stream stream, int value)
	{
		Record.a(stream, BitConverter.GetBytes(value));
	}

	internal static void a(Stream stream, uint value)
	{
		Record.a(stream, BitConverter.GetBytes(value));
	}

	internal static void a(Stream stream, short value)
	{
		Record.a(stream, BitConverter.GetBytes(value));
	}

	internal static void a(Stream stream, ushort value)
	{
		Record.a(stream, BitConverter.GetBytes(value));
	}

	private static byte[] ReadBytes(Stream stream, int count)
	{
		byte[] bytes = new byte[count];
		int read = 0;
		while (read < count)
		{
			int n = stream.Read(bytes, read, count - read);
			if (n <= 0)
			{
				throw new EndOfStreamException();
			}
			read += n;
		}
		return bytes;
	}

	internal static uint b(Stream stream)
	{
		return BitConverter.ToUInt32(Record.ReadBytes(stream, 4), 0);
	}

	internal static ushort c(Stream stream)
	{
		return BitConverter.ToUInt16(Record.ReadBytes(stream, 2), 0);
	}

	internal static int d(Stream stream)
	{
		return BitConverter.ToInt32(Record.ReadBytes(stream, 4), 0);
	}

	internal static short e(Stream stream)
	{
		return BitConverter.ToInt16(Record.ReadBytes(stream, 2), 0);
	}

	/// <summary>Sets or clears bit <paramref name="index"/> of <paramref name="bits"/>.</summary>
	internal static void a(ref uint bits, bool value, int index)
	{
		uint mask = 1u << index;
		bits = value ? bits | mask : bits & ~mask;
	}

	internal static void a(ref ushort bits, bool value, int index)
	{
		int mask = 1 << index;
		bits = (ushort)(value ? bits | mask : bits & ~mask);
	}

	#endregion
}
