using System.Collections.Generic;
using System.IO;

/// <summary>
/// Base of the records that keep their payload as bytes and may run past one record's length into
/// CONTINUE records: a header length, whether the length varies, and the limit at which the
/// payload continues.
/// </summary>
internal abstract class SectionBase : RecordBase, ChunkBase
{
	/// <summary>The payload length after which a CONTINUE record follows; -1 for none.</summary>
	protected int continueLimit = -1;

	/// <summary>Where the CONTINUE headers stand in the payload that ChunkWriter2 wrote.</summary>
	protected internal List<int> b = new List<int>();

	protected SectionBase()
	{
	}

	protected SectionBase(int length)
		: base(length)
	{
	}

	protected SectionBase(Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
	}

	internal virtual int GetHeaderSize()
	{
		return 0;
	}

	protected virtual bool IsVariableSized()
	{
		return false;
	}

	internal virtual bool IsEnabled()
	{
		return true;
	}

	/// <summary>The payload bytes, read and written by position.</summary>
	internal SectionData ebz
	{
		get { return new SectionData(this); }
	}

	internal SectionData extraData
	{
		get { return new SectionData(this); }
	}

	/// <summary>Whether the payload is to be built again before it is measured.</summary>
	internal bool bd()
	{
		return this.t();
	}

	void ChunkBase.b(SerializationContext context)
	{
		this.Prepare(context);
	}

	/// <summary>Writes the record and the CONTINUE records whose headers ChunkWriter2 put in the payload.</summary>
	public override int WriteTo(BinaryWriter writer, BinaryAccessor accessor, IStreamWriter encryptor, int offset)
	{
		this.Prepare(this.ax());
		List<int> headers = this.b;
		int skip = 4;
		if (headers.Count == 0 && this.rawData != null && this.continueLimit > 0 && this.rawData.Length > this.continueLimit)
		{
			// a long payload kept as bytes goes on in CONTINUE records at the limit
			headers = new List<int>();
			for (int at = this.continueLimit; at < this.rawData.Length; at += this.continueLimit)
			{
				headers.Add(at);
			}
			skip = 0;
		}
		if (headers.Count == 0 || this.rawData == null)
		{
			return base.WriteTo(writer, accessor, encryptor, offset);
		}
		int written = 0;
		int start = 0;
		int type = this.recordTypeId;
		for (int i = 0; i <= headers.Count; i++)
		{
			int end = i < headers.Count ? headers[i] : this.rawData.Length;
			byte[] record = new byte[4 + end - start];
			System.BitConverter.GetBytes((ushort)type).CopyTo(record, 0);
			System.BitConverter.GetBytes((ushort)(end - start)).CopyTo(record, 2);
			System.Buffer.BlockCopy(this.rawData, start, record, 4, end - start);
			if (encryptor != null)
			{
				encryptor.ApplyKeystreamBytes(record, 4, record.Length - 4, offset + written + 4);
			}
			writer.Write(record);
			written += record.Length;
			start = end + skip;
			type = 0x3C;
		}
		return written;
	}
}

/// <summary>A record that builds its payload on request.</summary>
internal interface ChunkBase
{
	void b(SerializationContext context);
}

/// <summary>
/// The payload bytes of a SectionBase record read and written by position: unsigned words and XLUnicodeStrings.
/// </summary>
internal class SectionData
{
	private RecordBase2 record;

	public SectionData(RecordBase2 record)
	{
		this.record = record;
	}

	private byte[] Bytes
	{
		get { return this.record.rawData ?? new byte[0]; }
	}

	internal bool IsEmpty()
	{
		return this.Bytes.Length == 0;
	}

	/// <summary>Makes the payload <paramref name="length"/> bytes long, keeping what fits.</summary>
	internal void SetLength(int length)
	{
		byte[] bytes = new byte[length];
		System.Buffer.BlockCopy(this.Bytes, 0, bytes, 0, System.Math.Min(length, this.Bytes.Length));
		this.record.rawData = bytes;
	}

	internal void b(int length)
	{
		this.SetLength(length);
	}

	internal void CopyTo(int offset, SectionData target, int targetOffset, int count)
	{
		System.Buffer.BlockCopy(this.Bytes, offset, target.Bytes, targetOffset, count);
	}

	internal ushort f(int offset)
	{
		return System.BitConverter.ToUInt16(this.Bytes, offset);
	}

	/// <summary>The XLUnicodeString at <paramref name="offset"/>; <paramref name="length"/> is its size in bytes.</summary>
	internal string b(int offset, out int length)
	{
		int count = this.f(offset);
		bool wide = (this.Bytes[offset + 2] & 1) != 0;
		length = 3 + (wide ? 2 : 1) * count;
		return wide ? System.Text.Encoding.Unicode.GetString(this.Bytes, offset + 3, 2 * count) : RecordBase2.GetEncoding().GetString(this.Bytes, offset + 3, count);
	}

	/// <summary>The XLUnicodeString at <paramref name="offset"/>, moving the offset past it.</summary>
	internal string a(ref int offset)
	{
		int length;
		string text = this.b(offset, out length);
		offset += length;
		return text;
	}
}
