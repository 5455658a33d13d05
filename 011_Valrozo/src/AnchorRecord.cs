using System;
using System.Collections;
using System.IO;

/// <summary>
/// 0xF00F OfficeArtChildAnchor [MS-ODRAW 2.2.39]: the position of a shape inside its group, a
/// rectangle of four 32-bit values (left, top, right, bottom).
/// </summary>
internal class AnchorRecord : Record
{
	private const int BodySize = 16;

	private int left;
	private int top;
	private int right;
	private int bottom;

	public AnchorRecord(Record parent)
		: base(parent)
	{
	}

	internal override int GetRecordSize(SerializationContext context)
	{
		return BodySize;
	}

	public override void WriteBody(Stream stream, int position, ArrayList offsets, ArrayList records)
	{
		this.dataSize = BodySize;
		Record.a(stream, this.left);
		Record.a(stream, this.top);
		Record.a(stream, this.right);
		Record.a(stream, this.bottom);
	}

	public override void ReadBody(Stream stream)
	{
		this.left = Record.d(stream);
		this.top = Record.d(stream);
		this.right = Record.d(stream);
		this.bottom = Record.d(stream);
	}
}
