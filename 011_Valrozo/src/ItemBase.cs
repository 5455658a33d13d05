using System;
using System.Collections;
using System.IO;

/// <summary>
/// A BIFF record whose data is longer than one record holds (MSODRAWINGGROUP [MS-XLS 2.4.170]): the
/// first <see cref="GetMinimumSize"/> bytes stand in the record, the rest in the CONTINUE records
/// after it. <see cref="source"/> is the payload as read, <see cref="content"/> the whole data once
/// the continuations are joined by <see cref="Finish"/>; a changed record builds its payload and
/// continuations again in Save, when its length is asked for.
/// </summary>
internal abstract class ItemBase : RecordBase2
{
	/// <summary>The CONTINUE records (<see cref="BinaryRecord"/>) that carry the data after the first record.</summary>
	internal ArrayList continueRecords = new ArrayList();

	/// <summary>The whole data: the payload followed by the continuations.</summary>
	internal byte[] content;

	/// <summary>The payload as read; null for a record made in memory.</summary>
	internal byte[] source;

	private bool dirty = true;
	private bool modified;
	private int expectedLength = -1;

	protected ItemBase()
	{
	}

	protected ItemBase(int length)
		: base(length)
	{
	}

	protected ItemBase(Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		this.source = this.rawData;
		this.dirty = false;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		base.ReadFields(accessor, offset, length, context);
		this.source = this.rawData;
		this.content = this.rawData;
		this.continueRecords.Clear();
		this.dirty = false;
	}

	/// <summary>Adds a CONTINUE record read after this one.</summary>
	internal void AddContinuation(BinaryRecord record)
	{
		this.continueRecords.Add(record);
	}

	/// <summary>The data length the drawing header of the payload declares: its 8-byte header and its body.</summary>
	internal int ReadHeader()
	{
		if (this.source == null || this.source.Length < 8)
		{
			return -1;
		}
		return 8 + BitConverter.ToInt32(this.source, 4);
	}

	/// <summary>Takes the declared data length: Finish joins continuations up to it.</summary>
	internal void ApplyHeader(int length)
	{
		this.expectedLength = length;
	}

	/// <summary>Joins the payload and the continuations into <see cref="content"/>.</summary>
	public virtual void Finish()
	{
		MemoryStream stream = new MemoryStream();
		stream.Write(this.source, 0, this.source.Length);
		for (int i = 0; i < this.continueRecords.Count; i++)
		{
			if (this.expectedLength >= 0 && stream.Length >= this.expectedLength)
			{
				break;
			}
			byte[] data = ((RecordBase2)this.continueRecords[i]).a4();
			if (data != null)
			{
				stream.Write(data, 0, data.Length);
			}
		}
		this.content = stream.ToArray();
	}

	/// <summary>Builds the payload; the kinds write their data and call this at the end.</summary>
	public virtual void Save(SerializationContext context)
	{
		if (this.rawData == null)
		{
			this.rawData = new byte[0];
		}
		this.dataSize = this.rawData.Length;
		this.c(context);
	}

	/// <summary>The length of the data after the record header, continuations included.</summary>
	internal virtual int ComputeLength(SerializationContext context)
	{
		if (this.IsDirty())
		{
			this.Save(context);
			this.SetDirty(false);
		}
		return this.recordSize;
	}

	/// <summary>
	/// The bytes the record writes after its header: its payload and its CONTINUE records with their headers, so
	/// that a record list lays the records after it out where they are written (the payload alone is what
	/// <see cref="RecordBase2.WriteFields"/> writes and gives the header).
	/// </summary>
	internal override int GetSize(SerializationContext context)
	{
		this.ComputeLength(context);
		return this.rawData == null ? 0 : this.GetContinuation().GetLength();
	}

	public override int WriteTo(BinaryWriter writer, BinaryAccessor accessor, IStreamWriter encryptor, int offset)
	{
		int written = base.WriteTo(writer, accessor, encryptor, offset);
		for (int i = 0; i < this.continueRecords.Count; i++)
		{
			written += ((RecordBase2)this.continueRecords[i]).WriteTo(writer, accessor, encryptor, offset + written);
		}
		return written;
	}

	/// <summary>The most data the first record holds.</summary>
	internal int GetMinimumSize()
	{
		return MaxPayload;
	}

	internal bool IsDirty()
	{
		return this.dirty;
	}

	internal void SetDirty(bool value)
	{
		this.dirty = value;
	}

	internal bool IsModified()
	{
		return this.modified;
	}

	internal void SetModified(bool value)
	{
		this.modified = value;
		if (value)
		{
			this.dirty = true;
		}
	}

	/// <summary>Copies <paramref name="count"/> bytes of <paramref name="data"/> into the payload at <paramref name="offset"/>.</summary>
	internal void CopyToData(int offset, byte[] data, int dataOffset, int count)
	{
		if (this.rawData == null || this.rawData.Length != offset + count)
		{
			byte[] payload = new byte[offset + count];
			if (this.rawData != null)
			{
				Array.Copy(this.rawData, payload, Math.Min(offset, this.rawData.Length));
			}
			this.rawData = payload;
		}
		Array.Copy(data, dataOffset, this.rawData, offset, count);
	}

	internal Continuation GetContinuation()
	{
		return new Continuation(this);
	}

	#region The short names of the record kinds

	/// <summary>The most data the first record holds.</summary>
	internal int e
	{
		get { return this.GetMinimumSize(); }
	}

	internal new void p(bool value)
	{
		this.SetModified(value);
	}

	internal void a(int offset, byte[] data, int dataOffset, int count)
	{
		this.CopyToData(offset, data, dataOffset, count);
	}

	/// <summary>Writes a 16-bit value into the payload at <paramref name="offset"/>.</summary>
	internal void a(int offset, ushort value)
	{
		this.EnsurePayload(offset + 2);
		BitConverter.GetBytes(value).CopyTo(this.rawData, offset);
	}

	/// <summary>Writes a 32-bit value into the payload at <paramref name="offset"/>.</summary>
	internal void g(int offset, int value)
	{
		this.EnsurePayload(offset + 4);
		BitConverter.GetBytes(value).CopyTo(this.rawData, offset);
	}

	private void EnsurePayload(int length)
	{
		length = Math.Max(length, this.dataSize);
		if (this.rawData == null || this.rawData.Length < length)
		{
			byte[] payload = new byte[length];
			if (this.rawData != null)
			{
				this.rawData.CopyTo(payload, 0);
			}
			this.rawData = payload;
		}
	}

	/// <summary>Makes the whole data (see <see cref="Finish"/>) the payload the kinds read.</summary>
	internal void a8()
	{
		if (this.content != null)
		{
			this.rawData = this.content;
		}
	}

	internal Continuation o()
	{
		return this.GetContinuation();
	}

	#endregion

	protected object CreateCopy()
	{
		ItemBase copy = (ItemBase)base.Clone();
		copy.continueRecords = DeepCopyHelper.DeepCloneArrayList(this.continueRecords);
		copy.content = DeepCopyHelper.CopyByteArray(this.content);
		copy.source = DeepCopyHelper.CopyByteArray(this.source);
		return copy;
	}

	/// <summary>The CONTINUE records of an <see cref="ItemBase"/>.</summary>
	internal class Continuation
	{
		private readonly ItemBase owner;

		internal Continuation(ItemBase owner)
		{
			this.owner = owner;
		}

		/// <summary>Cuts <paramref name="count"/> bytes of <paramref name="data"/> into CONTINUE records.</summary>
		internal void Append(byte[] data, int offset, int count)
		{
			while (count > 0)
			{
				int length = Math.Min(count, MaxPayload);
				byte[] chunk = new byte[length];
				Buffer.BlockCopy(data, offset, chunk, 0, length);
				BinaryRecord record = (BinaryRecord)RecordFactory2.Create(RecordKind2.b1);
				record.a(chunk);
				record.a(length);
				this.owner.continueRecords.Add(record);
				offset += length;
				count -= length;
			}
		}

		internal void a(byte[] data, int offset, int count)
		{
			this.Append(data, offset, count);
		}

		internal int g()
		{
			return this.GetLength();
		}

		/// <summary>The payload length plus the CONTINUE records with their headers.</summary>
		internal int GetLength()
		{
			int length = this.owner.rawData == null ? 0 : this.owner.rawData.Length;
			for (int i = 0; i < this.owner.continueRecords.Count; i++)
			{
				length += 4 + ((RecordBase2)this.owner.continueRecords[i]).bc();
			}
			return length;
		}
	}
}
