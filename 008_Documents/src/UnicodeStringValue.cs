/*
 * Holds a string as UnicodeEncoding bytes, two per character, either read through a RecordReader
 * or built from text. Length records the encoded byte count, which includes a trailing null when
 * one is appended, and GetBytes and SetBytes convert between the text and its encoded bytes.
 */
using System.Diagnostics;
using System.Text;

[DebuggerDisplay("{Value}")]
internal class UnicodeStringValue : BinaryValue
{
	// Fields
	private UnicodeEncoding encoding;
	private bool appendNull;
	private string text;

	// Methods
	public static void ValidateLength(int charCount, ulong size)
	{
		// Throws when size is below two bytes per character: 5 characters need at least 10 bytes.
		if (size < (ulong) (charCount * 2))
			throw new ArgumentSizeException();
	}
	public UnicodeStringValue(RecordReader reader)
	{
		encoding = new UnicodeEncoding();
		this.SetOffset(reader.i());
		ulong size = 0;
		ushort? character;
		// The loop advances size by 2 for each result until a null or zero result. With a zero
		// after 3 nonzero results, size ends at 8, and size / 2 asks for 4 characters.
		do
		{
			character = reader.t(size);
			size += 2;
		}
		while (character.HasValue && character.Value != 0);
		// If the loop stopped on a null result, no text is set, so the value stays absent with
		// length 0.
		if (character.HasValue)
		{
			this.SetText(reader.ReadUnicodeString(size / 2));
		}
		this.SetPresent(!(this.GetText() == null));
		base.SetLength((ulong) ((this.GetText() != null) ? (this.GetText().Length * 2) : 0L));
	}
	public UnicodeStringValue(string text)
	{
		encoding = new UnicodeEncoding();
		this.SetText(text);
		// This length is the encoded byte count, so 3 characters (6 bytes) give 6.
		base.SetLength((ulong) ((this.GetText() != null) ? (this.GetText().Length * 2) : 0L));
	}
	public UnicodeStringValue(string text, bool appendNull)
	{
		encoding = new UnicodeEncoding();
		this.SetText(text);
		this.SetAppendNull(appendNull);
		// With appendNull the terminator is counted, so 3 characters give 8 bytes.
		base.SetLength((ulong) ((this.GetText() != null) ? ((this.GetText().Length + 1) * 2) : 0L));
	}
	public UnicodeStringValue(RecordReader reader, ulong charCount)
	{
		encoding = new UnicodeEncoding();
		this.SetOffset(reader.i());
		this.SetText(reader.ReadUnicodeString(charCount));
		this.SetPresent(!(this.GetText() == null));
		base.SetLength((ulong) ((this.GetText() != null) ? (this.GetText().Length * 2) : 0L));
	}
	public UnicodeStringValue(string text, ulong offset, ulong length)
	{
		encoding = new UnicodeEncoding();
		this.SetText(text);
		this.SetOffset(offset);
		// The length is taken as given, not derived from the text.
		base.SetLength(length);
	}
	public override object GetValue()
	{
		return this.GetText();
	}
	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this);
	}
	public bool GetAppendNull()
	{
		return appendNull;
	}
	
	private void SetAppendNull(bool value)
	{
		appendNull = value;
	}
	public string GetText()
	{
		return this.text;
	}
	
	public void SetText(string value)
	{
		this.text = value;
	}
	public override byte[] GetBytes()
	{
		if (this.GetAppendNull())
		{
			if (this.GetText() != null)
				return encoding.GetBytes(this.GetText() + '\0');
			return null;
		}
		if (this.GetText() == null)
			return null;
		return encoding.GetBytes(this.GetText());
	}
	
	public override void SetBytes(byte[] value)
	{
		// The length is not recomputed here, so it keeps its previous value after new bytes are
		// set.
		this.SetText(value == null ? null : encoding.GetString(value));
	}

	public override string ToString()
	{
		return this.GetText();
	}
}
