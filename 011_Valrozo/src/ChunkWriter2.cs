using System;

/// <summary>
/// Writes the payload of a SectionBase record into its bytes in pieces of at most one record's length: a new
/// piece starts behind a CONTINUE header (type and length, <c>headerSize</c> bytes) whose position the record
/// keeps for writing. The record's payload must be long enough (its length counted with the headers).
/// </summary>
internal class ChunkWriter2 : IDisposable
{
	private SectionBase record;
	private int headerSize;
	private int position;
	private int chunkStart;

	public ChunkWriter2(SectionBase record, int headerSize)
	{
		this.record = record;
		this.headerSize = headerSize;
		record.b.Clear();
	}

	private void Put(byte[] bytes, int offset, int count)
	{
		if (this.record.rawData == null || this.record.rawData.Length < this.position + count)
		{
			this.record.ebz.SetLength(this.position + count);
		}
		Buffer.BlockCopy(bytes, offset, this.record.rawData, this.position, count);
		this.position += count;
	}

	internal void a(ushort value)
	{
		if (this.l() < 2)
		{
			this.h();
		}
		this.Put(BitConverter.GetBytes(value), 0, 2);
	}

	internal void a(byte[] buffer, int offset, int count)
	{
		this.Put(buffer, offset, count);
	}

	/// <summary>The bytes left in the current piece.</summary>
	internal int l()
	{
		return RecordBase2.MaxPayload - (this.position - this.chunkStart);
	}

	/// <summary>Starts a new piece behind a CONTINUE header.</summary>
	internal void h()
	{
		this.Close();
		this.record.b.Add(this.position);
		this.Put(new byte[this.headerSize], 0, this.headerSize);
		this.chunkStart = this.position;
	}

	/// <summary>The payload length written, headers included.</summary>
	internal int j()
	{
		return this.position;
	}

	/// <summary>The positions of the CONTINUE headers.</summary>
	internal System.Collections.Generic.List<int> g()
	{
		return this.record.b;
	}

	/// <summary>Writes the length of the piece before a CONTINUE header into that header.</summary>
	private void Close()
	{
		int count = this.record.b.Count;
		if (count > 0)
		{
			int header = this.record.b[count - 1];
			BitConverter.GetBytes((ushort)0x3C).CopyTo(this.record.rawData, header);
			BitConverter.GetBytes((ushort)(this.position - header - this.headerSize)).CopyTo(this.record.rawData, header + 2);
		}
	}

	public void Dispose()
	{
		this.Close();
		if (this.record.rawData != null && this.record.rawData.Length > this.position)
		{
			this.record.ebz.SetLength(this.position);
		}
	}
}
