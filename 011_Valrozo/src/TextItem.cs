/*
 * Abstract record holding one string, empty by default, written with WriteUnicodeString and read
 * back with ReadPrefixedString; null or empty text gives a zero-length body.
 */
using System.Diagnostics;
using System.IO;
using System.Text;

internal abstract class TextItem : RecordBase2
{
	private string text;

	public TextItem()
	{
		this.text = string.Empty;
		this.z(20);
	}

	public TextItem(int length) : base(length)
	{
		this.text = string.Empty;
		this.z(20);
	}

	public TextItem(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		this.text = string.Empty;
		this.z(20);
	}

	/// <summary>
	/// A non-empty string costs 3 bytes plus its UTF-16 bytes: "abc" gives 3 + 6 = 9.
	/// </summary>
	internal override int GetSize(SerializationContext context)
	{
		if (this.text == null)
			return 0;
		return this.text.Length == 0 ? 0 : 3 + Encoding.Unicode.GetByteCount(this.text);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.dataSize = this.GetSize(context);
		if (this.dataSize <= 0)
			return;
		accessor.WriteUnicodeString(ref offset, this.text);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// The body is read only when dataSize is positive. The consumed length must equal
		// dataSize, or a DataException named after the method eight frames up is thrown.
		if (this.dataSize > 0)
		{
			int readLength;
			this.text = accessor.ReadPrefixedString(offset, out readLength);
			if (readLength != this.dataSize)
			{
				throw new DataException(new StackFrame(8).GetMethod().Name);
			}
		}
	}

	internal override int GetFixedSize()	{ return 0; }

	public string Text
	{
		get { return this.text; }
		set { this.text = value; }
	}
}
