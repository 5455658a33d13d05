using System;

/// <summary>
/// A subrecord of an OBJ record (ElementList2) [MS-XLS 2.4.181]: its type (ft), its length (cb) and its data.
/// </summary>
internal class Element2 : ICloneable
{
	private EventKind kind;
	private ushort length;
	protected byte[] data;

	public Element2()
	{
		this.data = new byte[0];
	}

	public Element2(EventKind kind, ushort length, byte[] data)
	{
		this.kind = kind;
		this.length = length;
		this.data = data;
	}

	internal EventKind l()
	{
		return this.kind;
	}

	internal int GetDataLength()
	{
		return this.length;
	}

	internal virtual int GetSize(SerializationContext context)
	{
		return 4 + this.data.Length;
	}

	internal virtual void Write(BinaryAccessor accessor, int offset)
	{
		accessor.WriteUInt16(offset, (ushort)this.kind);
		accessor.WriteUInt16(offset + 2, this.length);
		accessor.WriteByteRange(offset + 4, this.data, 0, this.data.Length);
	}

	public virtual object Clone()
	{
		Element2 copy = (Element2)this.MemberwiseClone();
		copy.data = (byte[])this.data.Clone();
		return copy;
	}
}
