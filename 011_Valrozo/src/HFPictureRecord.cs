using System.IO;

/// <summary>
/// 0x0866 HFPICTURE [MS-XLS 2.4.138]: drawing data of the pictures in headers and footers: the future-record
/// header, the flags (a drawing, a drawing group, or the continuation of the record before), then the drawing
/// records. c and ejf are the header bytes of a first and of a continuing record, d their length.
/// </summary>
internal class HFPictureRecord : RecordBase2
{
	internal static readonly byte[] c = new byte[] { 0x66, 0x08, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0x01, 0x00 };
	internal static readonly byte[] ejf = new byte[] { 0x66, 0x08, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0x05, 0x00 };
	internal static readonly int d = 14;

	private ushort flags = 0x0001;
	private byte[] drawing = new byte[0];

	public HFPictureRecord()
	{
		this.SetRecordType(2150);
	}

	/// <summary>The drawing container its records hold.</summary>
	internal FrameElement g()
	{
		return (FrameElement)ElementFactory.Read(null, new MemoryStream(this.drawing));
	}

	internal override int GetSize(SerializationContext context)
	{
		return d + this.drawing.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteByteRange(offset, c, 0, 12);
		accessor.WriteUInt16(offset + 12, this.flags);
		accessor.WriteByteRange(offset + d, this.drawing, 0, this.drawing.Length);
		this.dataSize = this.GetSize(context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.flags = accessor.ReadUInt16(offset + 12);
		this.drawing = new byte[length - d];
		accessor.WriteBytes(offset + d, this.drawing, 0, this.drawing.Length);
	}

	public override object Clone()
	{
		HFPictureRecord copy = (HFPictureRecord)base.Clone();
		copy.drawing = (byte[])this.drawing.Clone();
		return copy;
	}
}
