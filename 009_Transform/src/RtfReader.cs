/*
 * Splits RTF input bytes into tokens, one per call to ProcessNextToken, and stores each token's
 * kind, length, value and flags in CurrentRun. Callers get a write offset and free space from
 * CompactBuffer, copy bytes in, and then call AppendData, which records whether more input will
 * follow. When a token is cut off by the end of buffered data and input is not final, the parse
 * methods return false without moving readIndex, so the same bytes are scanned again once more
 * data arrives. ProcessNextToken dispatches on the current byte to ParseControlSymbol,
 * ParseControlWord or ParseText. Shared fields track pending binary byte counts, fallback bytes to
 * skip after Unicode characters, double-byte lead bytes under the current charset, and whether the
 * previous token opened a group.
 */
using System;
using System.Text;

internal class RtfReader
{
	public const int BufferMargin = 128;

	protected static readonly short ReservedLimit = 240;

	private static readonly RtfTokenKind TokenLineBreak = (RtfTokenKind)(ushort)0;

	private static readonly RtfTokenKind TokenEndOfInput = (RtfTokenKind)(ushort)4096;

	private static readonly RtfTokenKind TokenGroupStart = (RtfTokenKind)(ushort)8192;

	private static readonly RtfTokenKind TokenGroupEnd = (RtfTokenKind)(ushort)12288;

	private static readonly RtfTokenKind TokenBinary = (RtfTokenKind)(ushort)16384;

	private static readonly RtfTokenKind TokenInvalid = (RtfTokenKind)(ushort)28672;

	private static readonly RtfTokenKind TokenByteChar = (RtfTokenKind)(ushort)32768;

	private static readonly RtfTokenKind TokenUnicodeChar = (RtfTokenKind)(ushort)36864;

	/// <summary>
	/// Bytes still to be returned as binary data, set from keyword 46's parameter and counted down
	/// in ProcessNextToken.
	/// </summary>
	private int binaryRemaining;

	protected byte UnicodeSkipCount;

	/// <summary>
	/// Number of upcoming bytes to mark as skipped; raised after a Unicode character token and
	/// cleared at every group start or end.
	/// </summary>
	private int skipCount;

	protected ByteUtil.ParseState ParseState;

	protected ushort CurrentCharset;

	protected CodePageInfo CurrentEncoding;

	protected ushort DefaultCharset;

	private bool isFinal;

	private bool afterGroupStart;

	/// <summary>
	/// True when the last byte seen was a lead byte of a double-byte character, so the next byte is
	/// its trail byte and not markup.
	/// </summary>
	protected bool HasPendingChar;

	private CharMapTable charMap;

	private byte[] buffer;

	private int writeIndex;

	private int readIndex;

	private int markIndex;

	protected RtfRun CurrentRun;

	public RtfReader(int bufferSize, bool minimal)
	{
		// The extra byte holds the zero that AppendData writes after the data; minimal readers get
		// 133 usable bytes.
		this.buffer = new byte[1 + ((!minimal) ? Math.Min(32767, bufferSize) : 133)];
		this.Reset();
	}

	public RtfReader(int bufferSize, bool minimal, RtfReader source)
	{
		int num = 1 + ((!minimal) ? Math.Min(32767, bufferSize) : 133);
		// The source's array is reused when it is big enough, so both readers then share it;
		// otherwise only the written bytes are copied. Reset then zeroes readIndex and markIndex
		// but keeps writeIndex and isFinal, so parsing restarts at offset 0.
		if (source.GetBuffer().Length < num)
		{
			this.buffer = new byte[num];
			Buffer.BlockCopy(source.GetBuffer(), 0, this.buffer, 0, source.GetWriteIndex());
		}
		else
		{
			this.buffer = source.GetBuffer();
		}
		this.writeIndex = source.GetWriteIndex();
		this.isFinal = source.IsFinal2();
		this.Reset();
	}

	private void EnsureCharset()
	{
		// With no charset chosen yet, DefaultCharset is used, or 1252 when that is also 0.
		if (this.CurrentCharset == 0)
		{
			this.SetCharset((this.DefaultCharset != 0) ? this.DefaultCharset : (ushort)1252, CodePageInfo.c);
		}
	}

	public int CompactBuffer(bool compact, out int offset)
	{
		// Shifts bytes from markIndex to the front when asked and either fewer than 128 bytes
		// follow the mark or fewer than 128 slots are free. Example: length 1025, mark 900, write
		// 1000 moves 100 bytes, read drops by 900, and 924 free bytes are reported at offset 100.
		if (compact && this.markIndex != 0 && (this.writeIndex - this.markIndex < BufferMargin || this.writeIndex + BufferMargin > this.buffer.Length - 1))
		{
			if (this.writeIndex != this.markIndex)
			{
				Buffer.BlockCopy(this.buffer, this.markIndex, this.buffer, 0, this.writeIndex - this.markIndex);
			}
			this.readIndex -= this.markIndex;
			this.writeIndex -= this.markIndex;
			this.markIndex = 0;
		}
		offset = this.writeIndex;
		// The last array slot is kept back for the zero sentinel.
		return this.buffer.Length - 1 - this.writeIndex;
	}

	protected void Reset()
	{
		this.markIndex = 0;
		this.readIndex = 0;
		this.UnicodeSkipCount = 1;
		this.afterGroupStart = false;
		this.skipCount = 0;
		this.binaryRemaining = 0;
		this.DefaultCharset = 0;
		this.CurrentCharset = 0;
		this.CurrentEncoding = CodePageInfo.c;
		this.charMap = default(CharMapTable);
		this.HasPendingChar = false;
		this.ParseState = ByteUtil.ParseState.m;
		this.CurrentRun.Clear();
	}

	private short LookupKeyword(short hash, int start, int length)
	{
		// HashIndex gives the first entry for a hash, with 0 meaning no entry. Entries sharing a
		// hash are contiguous, so the scan stops at the first entry with a different hash, and 0
		// is returned when none matches.
		short index = KeywordTable.HashIndex[(int)hash];
		if (index == 0)
		{
			return 0;
		}
		while (true)
		{
			if (KeywordTable.Entries[(int)index].Word.Length == length && KeywordTable.Entries[(int)index].Word[0] == this.buffer[start])
			{
				int i = 1;
				while (i < length && KeywordTable.Entries[(int)index].Word[i] == this.buffer[start + i])
				{
					i++;
				}
				if (i == length)
				{
					return index;
				}
			}
			index++;
			if (index >= KeywordTable.Entries.Length || KeywordTable.Entries[(int)index].Hash != hash)
			{
				return 0;
			}
		}
	}

	private bool ParseControlWord(byte current)
	{
		StringBuilder word = new StringBuilder();
		int index = this.readIndex + 1;
		short hash = 0;
		do
		{
			// current starts as the first letter, at readIndex + 1, and the hash is built one
			// letter at a time.
			word.Append((char)current);
			hash = KeywordTable.NextHash(hash, current);
			current = this.buffer[++index];
		}
		while ((current >= 65 && current <= 90) || (current >= 97 && current <= 122));
		if (word.ToString() == "picscaley")
		{
			hash = 235;
		}
		int length = index - (this.readIndex + 1);
		bool hasParameter = false;
		bool negative = false;
		int parameter = 0;
		if (current == 45)
		{
			hasParameter = true;
			negative = true;
			index++;
			current = this.buffer[index];
		}
		if (current >= 48 && current <= 57)
		{
			hasParameter = true;
			do
			{
				parameter = parameter * 10 + (current - 48);
				current = this.buffer[++index];
			}
			while (current >= 48 && current <= 57);
			if (negative)
			{
				parameter = -parameter;
			}
		}
		// A word plus parameter longer than 127 bytes is cut at that point, with its parameter
		// dropped, so no token exceeds BufferMargin.
		if (index > this.readIndex + BufferMargin - 1)
		{
			index = this.readIndex + BufferMargin - 1;
			current = this.buffer[index];
			parameter = 0;
			length = Math.Min(length, index - (this.readIndex + 1));
		}
		// One trailing space is part of the control word and is consumed with it.
		if (current == 32)
		{
			index++;
		}
		else if (current == 0 && index == this.writeIndex && !this.isFinal)
		{
			// A stop on the zero written after the data means the word may continue in later
			// input.
			return false;
		}
		int pendingSkip = 0;
		if (length == 1 && (this.buffer[this.readIndex + 1] == 85 || this.buffer[this.readIndex + 1] == 117))
		{
			pendingSkip = this.UnicodeSkipCount;
			if (parameter < 0)
			{
				// Negative values are read as 16-bit, e.g. -4064 becomes 61472, which in the @as
				// state then becomes 61472 - 61440 = 32.
				parameter &= 65535;
			}
			else if (parameter > 1114111)
			{
				parameter = 63;
			}
			if (this.ParseState == ByteUtil.ParseState.@as && parameter >= 61440 && parameter <= 61695)
			{
				parameter -= 61440;
			}
			if (parameter == 0)
			{
				parameter = 32;
			}
		}
		else
		{
			short keyword = this.LookupKeyword(hash, this.readIndex + 1, length);
			// Entries whose Char is 0 are returned as control words; other entries stand for a
			// single character and become a Unicode character token.
			if (KeywordTable.Entries[(int)keyword].Char == 0)
			{
				if (!hasParameter)
				{
					parameter = KeywordTable.Entries[(int)keyword].DefaultParameter;
				}
				if (keyword == 46)
				{
					this.binaryRemaining = (parameter > 0) ? parameter : 0;
				}
				// When binary data follows, no skip count is taken here; ProcessNextToken takes
				// one when the binary run ends.
				bool consumed = (keyword == 46 && this.binaryRemaining != 0) ? false : this.ConsumeSkip(1);
				this.CurrentRun.SetControlWord(keyword, parameter, index - this.readIndex, consumed, this.afterGroupStart);
				this.readIndex = index;
				return true;
			}
			parameter = KeywordTable.Entries[(int)keyword].Char;
		}
		this.CurrentRun.Set(TokenUnicodeChar, index - this.readIndex, parameter, this.ConsumeSkip(1), CharClass.IsHighSurrogate((char)parameter));
		this.readIndex = index;
		this.skipCount += pendingSkip;
		return true;
	}

	private bool ParseControlSymbol()
	{
		// A backslash that is the last buffered byte either waits for more input or, at the end,
		// becomes a one-byte invalid token.
		if (this.writeIndex - this.readIndex == 1)
		{
			if (!this.isFinal)
			{
				return false;
			}
			this.CurrentRun.Set(TokenInvalid, 1, 0, this.ConsumeSkip(1), false);
			this.readIndex++;
			return true;
		}
		byte symbol = this.buffer[this.readIndex + 1];
		int value;
		switch ((char)symbol)
		{
		case '\t':
			this.HasPendingChar = false;
			this.CurrentRun.SetControlWord((short)125, 0, 2, this.ConsumeSkip(1), this.afterGroupStart);
			this.readIndex += 2;
			return true;
		case '\n':
		case '\r':
			this.HasPendingChar = false;
			this.CurrentRun.SetControlWord((short)67, 0, 2, this.ConsumeSkip(1), this.afterGroupStart);
			this.readIndex += 2;
			return true;
		case '*':
			this.HasPendingChar = false;
			this.CurrentRun.SetControlWord((short)1, 0, 2, this.ConsumeSkip(1), this.afterGroupStart);
			this.readIndex += 2;
			return true;
		case ':':
			this.HasPendingChar = false;
			this.CurrentRun.SetControlWord((short)3, 0, 2, this.ConsumeSkip(1), this.afterGroupStart);
			this.readIndex += 2;
			return true;
		case '|':
			this.HasPendingChar = false;
			this.CurrentRun.SetControlWord((short)2, 0, 2, this.ConsumeSkip(1), this.afterGroupStart);
			this.readIndex += 2;
			return true;
		case '-':
			return this.EmitUnicodeSymbol(173);
		case '_':
			return this.EmitUnicodeSymbol(8209);
		case '~':
			return this.EmitUnicodeSymbol(160);
		case '\\':
		case '{':
		case '}':
			return this.EmitByteSymbol(symbol);
		case '\'':
			this.EnsureCharset();
			// The sequence is backslash, quote and two hex digits, so four bytes are needed.
			if (this.writeIndex - this.readIndex < 4)
			{
				if (!this.isFinal)
				{
					return false;
				}
				this.CurrentRun.Set(TokenInvalid, 1, 0, this.ConsumeSkip(1), false);
				this.readIndex++;
				this.HasPendingChar = false;
				return true;
			}
			value = ByteUtil.a(this.buffer[this.readIndex + 2], this.buffer[this.readIndex + 3]);
			// Results above 255 fall to the else branch: an invalid one-byte token if a trail byte
			// was due, otherwise '?' (63).
			if (value <= 255)
			{
				// A CR or LF written in hex, when not a trail byte, gives the same keyword as a
				// backslash before a real line break.
				if ((value == 13 || value == 10) && !this.HasPendingChar)
				{
					this.CurrentRun.SetControlWord((short)67, 0, 4, this.ConsumeSkip(1), this.afterGroupStart);
					this.readIndex += 4;
					return true;
				}
				if (value == 0)
				{
					value = 32;
				}
				// A byte after a lead byte is its trail byte and clears the flag; otherwise the
				// flag is set only if this byte is a lead byte in charMap.
				this.HasPendingChar = this.HasPendingChar ? false : CharClass.IsLeadByte((byte)value, this.charMap);
			}
			else
			{
				if (this.HasPendingChar)
				{
					this.HasPendingChar = false;
					this.CurrentRun.Set(TokenInvalid, 1, 0, this.ConsumeSkip(1), false);
					// Only the backslash is consumed, so the following bytes are parsed again as
					// ordinary input.
					this.readIndex++;
					return true;
				}
				value = 63;
			}
			this.CurrentRun.Set(TokenByteChar, 4, value, this.ConsumeSkip(1), this.HasPendingChar);
			this.readIndex += 4;
			return true;
		default:
			if (CharClass.IsAlpha(CharClass.GetByteClass(symbol)))
			{
				this.HasPendingChar = false;
				return this.ParseControlWord(symbol);
			}
			return this.EmitByteSymbol((symbol != 0) ? symbol : 32);
		}
	}

	private bool EmitUnicodeSymbol(int value)
	{
		this.EnsureCharset();
		this.HasPendingChar = false;
		this.CurrentRun.Set(TokenUnicodeChar, 2, value, this.ConsumeSkip(1), false);
		this.readIndex += 2;
		return true;
	}

	private bool EmitByteSymbol(int value)
	{
		this.EnsureCharset();
		this.HasPendingChar = this.HasPendingChar ? false : CharClass.IsLeadByte((byte)value, this.charMap);
		this.CurrentRun.Set(TokenByteChar, 2, value, this.ConsumeSkip(1), this.HasPendingChar);
		this.readIndex += 2;
		return true;
	}

	public bool ProcessNextToken()
	{
		// With no unread bytes, a final stream yields an end-of-input token on every call;
		// otherwise the caller must append more data.
		if (this.writeIndex == this.readIndex)
		{
			if (!this.isFinal)
			{
				return false;
			}
			this.CurrentRun.Set(TokenEndOfInput, 0, 0);
			return true;
		}
		// Binary data comes before any other parsing and is returned in pieces no larger than what
		// is buffered.
		if (this.binaryRemaining != 0)
		{
			int count = Math.Min(this.writeIndex - this.readIndex, this.binaryRemaining);
			this.CurrentRun.Set(TokenBinary, count, 0, this.skipCount != 0, false);
			this.binaryRemaining -= count;
			this.readIndex += count;
			if (this.binaryRemaining == 0 && this.skipCount != 0)
			{
				this.skipCount--;
			}
			return true;
		}
		int index = this.readIndex;
		byte current = this.buffer[index];
		switch (current)
		{
		case 9:
			// Tab and braces act as markup only when no trail byte is due; otherwise they fall
			// through to ParseText as the second half of a double-byte character.
			if (!this.HasPendingChar)
			{
				this.CurrentRun.SetControlWord((short)125, 0, 1, this.ConsumeSkip(1), this.afterGroupStart);
				this.readIndex++;
				this.afterGroupStart = false;
				return true;
			}
			break;
		case 10:
		case 13:
			// A run of consecutive CR and LF bytes becomes a single line-break token; the zero
			// after the data ends the run.
			do
			{
				current = this.buffer[++index];
			}
			while (current == 13 || current == 10);
			this.CurrentRun.Set(TokenLineBreak, index - this.readIndex, 0, false, false);
			this.readIndex = index;
			return true;
		case 92:
			if (!this.ParseControlSymbol())
			{
				return false;
			}
			this.afterGroupStart = false;
			return true;
		case 123:
			if (!this.HasPendingChar)
			{
				this.CurrentRun.Set(TokenGroupStart, 1, 0);
				this.readIndex++;
				this.afterGroupStart = true;
				this.skipCount = 0;
				return true;
			}
			break;
		case 125:
			if (!this.HasPendingChar)
			{
				this.CurrentRun.Set(TokenGroupEnd, 1, 0);
				this.readIndex++;
				this.afterGroupStart = false;
				this.skipCount = 0;
				return true;
			}
			break;
		}
		this.EnsureCharset();
		this.afterGroupStart = false;
		return this.ParseText();
	}

	private bool ParseText()
	{
		int index = this.readIndex;
		int limit = this.writeIndex;
		byte current = this.buffer[index];
		if (this.skipCount != 0)
		{
			// While skipping, a text token is cut so it never covers more than skipCount bytes.
			limit = Math.Min(limit, index + this.skipCount);
		}
		if (current == 0)
		{
			this.HasPendingChar = false;
			do
			{
				current = this.buffer[++index];
			}
			while (current == 0 && index != limit);
			this.CurrentRun.Set(RtfTokenKind.l, index - this.readIndex, 0, this.ConsumeSkip(index - this.readIndex), this.HasPendingChar);
			this.readIndex = index;
			return true;
		}
		bool consumed;
		// With no lead-byte table every byte is single-byte, so the scan stops only at a byte
		// CharClass classes as special, or at the skip limit.
		if (this.charMap == default(CharMapTable))
		{
			this.HasPendingChar = false;
			if (this.skipCount == 0)
			{
				do
				{
					current = this.buffer[++index];
				}
				while (!CharClass.IsRtfSpecial(CharClass.GetByteClass(current)));
				consumed = false;
			}
			else
			{
				do
				{
					current = this.buffer[++index];
				}
				while (index != limit && !CharClass.IsRtfSpecial(CharClass.GetByteClass(current)));
				consumed = this.ConsumeSkip(index - this.readIndex);
			}
		}
		else
		{
			while (true)
			{
				this.HasPendingChar = this.HasPendingChar ? false : CharClass.IsLeadByte(current, this.charMap);
				current = this.buffer[++index];
				if (index != limit && !CharClass.IsRtfSpecial(CharClass.GetByteClass(current)))
				{
					continue;
				}
				if (!this.HasPendingChar)
				{
					break;
				}
				// A brace directly after a lead byte is taken as its trail byte, so scanning goes
				// on.
				if (index != limit && (current == 123 || current == 125))
				{
					continue;
				}
				// A lead byte followed by markup is left out of this token, e.g. three bytes
				// ending in a lead byte give a two-byte token. A lone lead byte at the end of
				// non-final data makes the caller wait for more input.
				if (index - this.readIndex > 1)
				{
					index--;
					this.HasPendingChar = false;
				}
				else if (index == limit && !this.isFinal && limit == this.writeIndex)
				{
					this.HasPendingChar = false;
					return false;
				}
				break;
			}
			consumed = this.ConsumeSkip(index - this.readIndex);
		}
		this.CurrentRun.Set(RtfTokenKind.j, index - this.readIndex, 0, consumed, this.HasPendingChar);
		this.readIndex = index;
		return true;
	}

	protected void AdvanceMark(int count)
	{
		this.markIndex += count;
	}

	public void AppendData(int count, bool final)
	{
		this.writeIndex += count;
		// The zero after the data stops the scanning loops, which is why the array has one extra
		// byte.
		this.buffer[this.writeIndex] = 0;
		this.isFinal = final;
	}

	protected void SetCharset(ushort charset, CodePageInfo encoding)
	{
		if (charset != this.CurrentCharset)
		{
			this.CurrentCharset = charset;
			this.charMap = CharClass.LeadByteTable((int)charset);
		}
		if (encoding != this.CurrentEncoding)
		{
			this.CurrentEncoding = encoding;
		}
	}

	private bool ConsumeSkip(int count)
	{
		// Each skipped byte or token reduces skipCount, and the true result marks the token as
		// skipped.
		if (this.skipCount != 0)
		{
			this.skipCount -= count;
			return true;
		}
		return false;
	}

	public bool AtEnd()
	{
		if (this.isFinal)
		{
			return this.readIndex == this.writeIndex;
		}
		return false;
	}

	public bool IsFinal2()
	{
		return this.isFinal;
	}

	public short GetStyleValue()
	{
		return this.CurrentRun.GetKeyword();
	}

	public int GetEmitterCount()
	{
		return this.CurrentRun.GetValue();
	}

	public byte[] GetBuffer()
	{
		return this.buffer;
	}

	public bool IsBufferNearFull()
	{
		// True when fewer than 128 slots remain after the data, the most one control word token
		// can span.
		return this.writeIndex + BufferMargin >= this.buffer.Length;
	}

	public bool HasFewBytesLeft()
	{
		return this.writeIndex - this.readIndex < BufferMargin;
	}

	public int GetWriteIndex()
	{
		return this.writeIndex;
	}

	public int GetReadIndex()
	{
		return this.readIndex;
	}

	public int GetMarkIndex()
	{
		return this.markIndex;
	}

	public RtfTokenKind GetEmitterState()
	{
		return this.CurrentRun.GetKind();
	}
}
