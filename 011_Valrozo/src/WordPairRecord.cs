/*
 * Holds two unsigned 16-bit words as a fixed 4-byte record body, with the first at offset 0 and
 * the second at offset 2. Every constructor sets the second word to 255 and passes 0x225 to the
 * base z method.
 */
using System.IO;

internal class WordPairRecord : RecordBase2
{
	private const int RecordSize = 4;

	[FieldLayout(0, 2)]
	private ushort firstWord;

	[FieldLayout(2, 2)]
	private ushort secondWord;

	public WordPairRecord()
	{
		this.secondWord = 255;
		base.z(0x225);
	}

	public WordPairRecord(int size)
		: base(size)
	{
		this.secondWord = 255;
		base.z(0x225);
	}

	public WordPairRecord(Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		this.secondWord = 255;
		base.z(0x225);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		// dataSize is set to 4 before writing so the stored size matches the two words.
		dataSize = 4;
		accessor.WriteUInt16(offset, this.firstWord);
		offset += 2;
		accessor.WriteUInt16(offset, this.secondWord);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// ReadFields ignores length and always reads 4 bytes starting at offset.
		this.firstWord = accessor.ReadUInt16(offset);
		offset += 2;
		this.secondWord = accessor.ReadUInt16(offset);
	}

	public ushort GetSecondWord()
	{
		return this.secondWord;
	}

	public void SetSecondWord(ushort value)
	{
		this.secondWord = value;
	}

	internal override int GetMinSize()
	{
		// Minimum and fixed size are both 4, matching RecordSize.
		return 4;
	}

	internal override int GetFixedSize()
	{
		return 4;
	}

	public ushort GetFirstWord()
	{
		return this.firstWord;
	}

	public void SetFirstWord(ushort value)
	{
		this.firstWord = value;
	}
}
