using System;

/// <summary>
/// A subrecord of an OBJ record (<see cref="ElementList2"/>) [MS-XLS 2.4.181]: its type (ft), the
/// length of its data (cb) and the data, kept as bytes.
/// </summary>
internal class Element2 : ICloneable
{
	protected EventKind kind;
	protected ushort length;
	protected byte[] data;

	public Element2(EventKind kind, ushort length, byte[] data)
	{
		this.kind = kind;
		this.length = length;
		this.data = data ?? new byte[0];
	}

	protected Element2(EventKind kind, byte[] data)
		: this(kind, (ushort)data.Length, data)
	{
	}

	/// <summary>The subrecord type.</summary>
	internal EventKind l()
	{
		return this.kind;
	}

	internal int GetDataLength()
	{
		return this.length;
	}

	/// <summary>The written size: the 4-byte header and the data.</summary>
	internal int GetSize(SerializationContext context)
	{
		return 4 + this.GetData().Length;
	}

	internal void Write(BinaryAccessor accessor, int offset)
	{
		byte[] bytes = this.GetData();
		accessor.WriteInt16(offset, (short)this.kind);
		accessor.WriteInt16(offset + 2, (short)bytes.Length);
		accessor.WriteByteRange(offset + 4, bytes, 0, bytes.Length);
	}

	/// <summary>The data as written.</summary>
	protected virtual byte[] GetData()
	{
		return this.data;
	}

	public virtual object Clone()
	{
		Element2 copy = (Element2)this.MemberwiseClone();
		copy.data = (byte[])this.data.Clone();
		return copy;
	}
}
