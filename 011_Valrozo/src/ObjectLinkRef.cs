using System;

/// <summary>
/// The link of a chart text [MS-XLS 2.4.181 ObjectLink]: what the text is attached to (<see cref="d"/>), the series index
/// (<see cref="a"/>) and the point index (<see cref="c"/>) for data labels and trendline labels.
/// </summary>
internal class ObjectLinkRef
{
	private ThreeWordRecord record;

	public ObjectLinkRef(ThreeWordRecord record)
	{
		if (record == null)
			throw new ArgumentNullException("record");
		this.record = record;
	}

	public ObjectLinkRef(Encoding2 kind)
	{
		this.record = (ThreeWordRecord)RecordFactory2.Create(0x1027);
		this.record.Kind = kind;
		this.record.LastWord = 0xFFFF;
	}

	internal ThreeWordRecord Record()
	{
		return this.record;
	}

	/// <summary>What the text is attached to.</summary>
	public Encoding2 d()
	{
		return this.record.Kind;
	}

	public void d(Encoding2 value)
	{
		this.record.Kind = value;
	}

	/// <summary>The series index.</summary>
	public int a()
	{
		return this.record.MiddleWord;
	}

	/// <summary>Sets the series index.</summary>
	public void b(ushort value)
	{
		this.record.MiddleWord = value;
	}

	/// <summary>The point index; 0xFFFF for the whole series.</summary>
	public int c()
	{
		return this.record.LastWord;
	}

	public void c(ushort value)
	{
		this.record.LastWord = value;
	}

	public ObjectLinkRef Clone()
	{
		return new ObjectLinkRef((ThreeWordRecord)this.record.Clone());
	}
}
