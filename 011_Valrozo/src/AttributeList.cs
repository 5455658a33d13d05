using System;
using System.Collections;
using System.IO;

/// <summary>
/// 0xF00B OfficeArtFOPT [MS-ODRAW 2.2.9]: the property table of a shape. The instance is the number
/// of properties; each property is a 6-byte entry (id, blip-id and complex flags, value), and the
/// data of the complex properties follows the entries in their order, each as long as its value.
/// </summary>
internal class AttributeList : Record, IBinaryWriter
{
	private ArrayList entries = new ArrayList();

	public AttributeList(Record parent)
		: base(parent)
	{
		this.i(3);
	}

	/// <summary>Adds the property, or replaces the one with the same id.</summary>
	internal void d(RecordReader entry)
	{
		int index = this.IndexOf(entry.b());
		if (index >= 0)
		{
			this.entries[index] = entry;
			return;
		}
		this.entries.Add(entry);
	}

	internal void Add(RecordReader entry)
	{
		this.d(entry);
	}

	public void Write(RecordReader entry)
	{
		this.d(entry);
	}

	/// <summary>Removes the property with the given id.</summary>
	internal void a(int key)
	{
		int index = this.IndexOf((AttributeKeys)key);
		if (index >= 0)
		{
			this.entries.RemoveAt(index);
		}
	}

	public void Write(int key)
	{
		this.a(key);
	}

	internal RecordReader[] b()
	{
		return (RecordReader[])this.entries.ToArray(typeof(RecordReader));
	}

	private int IndexOf(AttributeKeys key)
	{
		for (int index = 0; index < this.entries.Count; index++)
		{
			if (((RecordReader)this.entries[index]).b() == key)
			{
				return index;
			}
		}
		return -1;
	}

	public override void WriteBody(Stream stream, int position, ArrayList offsets, ArrayList records)
	{
		this.j(this.entries.Count);
		this.dataSize = 0;
		for (int index = 0; index < this.entries.Count; index++)
		{
			RecordReader entry = (RecordReader)this.entries[index];
			byte[] bytes = entry.i();
			stream.Write(bytes, 0, bytes.Length);
			this.dataSize += bytes.Length;
		}
		for (int index = 0; index < this.entries.Count; index++)
		{
			byte[] data = ((RecordReader)this.entries[index]).h();
			if (data != null && data.Length > 0)
			{
				stream.Write(data, 0, data.Length);
				this.dataSize += data.Length;
			}
		}
	}

	public override void ReadBody(Stream stream)
	{
		this.entries.Clear();
		int count = this.y();
		byte[] bytes = new byte[RecordReader.EntrySize];
		for (int index = 0; index < count; index++)
		{
			stream.Read(bytes, 0, bytes.Length);
			this.entries.Add(new RecordReader(bytes));
		}
		for (int index = 0; index < count; index++)
		{
			RecordReader entry = (RecordReader)this.entries[index];
			if (entry.IsComplex())
			{
				byte[] data = new byte[entry.f()];
				stream.Read(data, 0, data.Length);
				entry.SetData(data);
			}
		}
	}

	protected override object CreateCopy()
	{
		AttributeList copy = (AttributeList)base.CreateCopy();
		copy.entries = DeepCopyHelper.DeepCloneArrayList(this.entries);
		return copy;
	}

	/// <summary>One property [MS-ODRAW 2.2.7 OfficeArtFOPTE] and the data of a complex one.</summary>
	internal class RecordReader : ICloneable
	{
		internal const int EntrySize = 6;

		private AttributeKeys key;
		private bool blipId;
		private bool complex;
		private uint value;
		private byte[] data;

		public RecordReader()
		{
		}

		internal RecordReader(byte[] bytes)
		{
			ushort id = BitConverter.ToUInt16(bytes, 0);
			this.key = (AttributeKeys)(id & 0x3FFF);
			this.blipId = (id & 0x4000) != 0;
			this.complex = (id & 0x8000) != 0;
			this.value = BitConverter.ToUInt32(bytes, 2);
		}

		public object Clone()
		{
			RecordReader copy = (RecordReader)this.MemberwiseClone();
			copy.data = DeepCopyHelper.CopyByteArray(this.data);
			return copy;
		}

		internal AttributeKeys b()
		{
			return this.key;
		}

		internal void a(AttributeKeys value)
		{
			this.key = value;
		}

		internal void SetKey(AttributeKeys value)
		{
			this.a(value);
		}

		internal uint f()
		{
			return this.value;
		}

		internal void a(uint value)
		{
			this.value = value;
		}

		internal void SetValue(uint value)
		{
			this.a(value);
		}

		internal bool IsBlipId()
		{
			return this.blipId;
		}

		internal void a(bool value)
		{
			this.blipId = value;
		}

		internal void SetBlipId(bool value)
		{
			this.a(value);
		}

		internal bool IsComplex()
		{
			return this.complex;
		}

		internal void b(bool value)
		{
			this.complex = value;
		}

		internal void SetComplex(bool value)
		{
			this.b(value);
		}

		/// <summary>The data of a complex property.</summary>
		internal byte[] h()
		{
			return this.data;
		}

		/// <summary>Sets the data of a complex property; the value is its length.</summary>
		internal void SetData(byte[] value)
		{
			this.data = value;
			if (value != null)
			{
				this.value = (uint)value.Length;
			}
		}

		/// <summary>The 6-byte entry: id with its flags, then the value.</summary>
		internal byte[] i()
		{
			byte[] bytes = new byte[EntrySize];
			int id = ((int)this.key & 0x3FFF) | (this.blipId ? 0x4000 : 0) | (this.complex ? 0x8000 : 0);
			BitConverter.GetBytes((ushort)id).CopyTo(bytes, 0);
			BitConverter.GetBytes(this.value).CopyTo(bytes, 2);
			return bytes;
		}
	}
}
