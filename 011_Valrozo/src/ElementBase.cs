using System;
using System.Collections;
using System.IO;

/// <summary>
/// A container record of the drawing [MS-ODRAW 2.2.1]: version 0xF, its body is a sequence of
/// records, read through <see cref="Valrozo.Documents.Xls.ElementFactory"/> (which passes the loader of the
/// client records on to them).
/// </summary>
internal abstract class ElementBase : Record
{
	private ArrayList children = new ArrayList();

	protected ElementBase(Record parent)
		: base(parent)
	{
	}

	protected ElementBase(Record parent, byte[] data, int offset)
		: base(parent, data, offset)
	{
	}

	protected ElementBase(Record parent, byte[] data, int offset, FrameOptions loader)
		: base(parent, data, offset, loader)
	{
	}

	public override void WriteBody(Stream stream, int position, ArrayList offsets, ArrayList records)
	{
		long start = stream.Position;
		for (int i = 0; i < this.children.Count; i++)
		{
			int offset = position + (int)(stream.Position - start);
			((Record)this.children[i]).b(stream, offset + HeaderSize, offsets, records);
		}
		this.dataSize = (int)(stream.Position - start);
	}

	public override void ReadBody(Stream stream)
	{
		long end = stream.Position + this.dataSize;
		this.children.Clear();
		while (stream.Position + HeaderSize <= end)
		{
			this.children.Add(Valrozo.Documents.Xls.ElementFactory.Read(this, stream, this.v()));
		}
	}

	protected override object CreateCopy()
	{
		ElementBase copy = (ElementBase)base.CreateCopy();
		copy.children = new ArrayList(this.children.Count);
		for (int i = 0; i < this.children.Count; i++)
		{
			copy.children.Add(((Record)this.children[i]).b(copy));
		}
		return copy;
	}

	internal override void CloseBuffer()
	{
		for (int i = 0; i < this.children.Count; i++)
		{
			((Record)this.children[i]).CloseBuffer();
		}
	}

	/// <summary>The records in the container.</summary>
	internal ArrayList a()
	{
		return this.children;
	}

	internal ArrayList GetRecords()
	{
		return this.children;
	}

	internal Record[] b()
	{
		return (Record[])this.children.ToArray(typeof(Record));
	}

	internal void a(Record record)
	{
		this.children.Add(record);
	}

	internal void AddRecord(Record record)
	{
		this.a(record);
	}

	internal void AddRecords(ArrayList records)
	{
		for (int i = 0; i < records.Count; i++)
		{
			this.a((Record)records[i]);
		}
	}
}
