using System;
using System.Text;

internal class EncodedWordDecoder : EncoderBase
{
	/// <summary>
	/// The decoder is a byte-at-a-time state machine for header text containing
	/// `=?charset?B|Q?text?=` words. Plain bytes are copied through, and matched words are decoded
	/// into `bufferOut`. A word that fails to match is emitted literally. Whitespace between two
	/// decoded words is dropped. State persists across calls, so input and output may be split
	/// anywhere.
	/// </summary>
	internal const  int UnusedCodeLimit = 80 - 34;
	internal const  int MinBufferSize = 80;
	const int WhitespaceSize = 16;
	const int MaxWhitespaceSize = 128;
	enum WordState
	{
		Finished,
		ReadingCharset,
		ReadingEncoding
	}
	enum DecodeState
	{
		Complete,
		PlainText,
		CharsetStart,
		EscapeStart,
		EncodingMarker,
		TrailingText,
		EncodedText,
		EndedWord,
		Failed
	}
	/// <summary>
	/// Holds the charset name taken from the first decoded word since the stream began.
	/// `GetCharsetName` reports it.
	/// </summary>
	byte[] charset;
	/// <summary>
	/// Index in `word` of the encoding letter, just after the second '?'.
	/// </summary>
	int   encodingIndex;
	/// <summary>
	/// Holds up to three bytes produced from one group of four values in the 'B' path.
	/// `decodedIndex` and `decodedCount` track what has not been written yet.
	/// </summary>
	byte[] decoded;
	int   decodedIndex;
	int   decodedCount;
	/// <summary>
	/// Buffers whitespace that follows a decoded word. It is emitted only if no further encoded
	/// word follows.
	/// </summary>
	byte[] whitespace;
	int   whitespaceIndex;
	int   whitespaceCount;
	/// <summary>
	/// Accumulates the raw bytes of a candidate encoded word from its leading '='. `wordIndex` and
	/// `wordCount` mark the part not yet emitted or decoded.
	/// </summary>
	byte[] word;
	int   wordIndex;
	int   wordCount;
	int   maxWordSize;

	WordState wordState;
	DecodeState state;
	internal EncodedWordDecoder()
	{
		// `maxWordSize` is never below 80, so the word buffer can grow to at least its initial
		// size.
		maxWordSize = HeaderDecoderLimits.Default().MaxWordSize();
		if(maxWordSize<80)
			maxWordSize = 80;
		word = new byte[80];
		whitespace = new byte[16];
		decoded = new byte[3];

	}
	internal override sealed void Decode(byte[] bufferIn, int offsetIn, int sizeIn, byte[] bufferOut, int offsetOut, int sizeOut, bool flush, out int sizeInUsed, out int sizeOutUsed, out bool completed)
	{
		if(0!=sizeIn)
		{
			if(0>offsetIn)
				throw new IndexOutOfRangeException();
			if(0>sizeIn)
				throw new IndexOutOfRangeException();
			if(bufferIn.Length - offsetIn<sizeIn)
				throw new ArgumentOutOfRangeException("sizeIn");
		}
		// A null output buffer turns on counting mode. Positions still advance, so `sizeOutUsed`
		// reports how many bytes would be written.
		if(bufferOut == null)
		{
			offsetOut = 0;
			sizeOut = System.Int32.MaxValue;
		}
		else
		{
			if(0>offsetOut)
				throw new IndexOutOfRangeException();
			if(0>sizeOut)
				throw new IndexOutOfRangeException();
			if(bufferOut.Length - offsetOut<sizeOut)
				throw new ArgumentOutOfRangeException("sizeOut");
		}
		sizeInUsed = offsetIn;
		sizeOutUsed = offsetOut;

		// `Complete` is set by `Reset` or by a finished flush. It makes this call start a fresh
		// stream, which clears the charset and any pending word or whitespace.
		if(this.state==DecodeState.Complete)
		{
			state = DecodeState.PlainText;
			charset = null;
			wordCount = 0;
			wordIndex = 0;
			whitespaceCount = 0;
		}
		while(true)
		{
			// Resumes decoding a matched word. If output runs out partway, the state stays
			// `EndedWord` and the next call continues from `wordIndex`.
			if(state==DecodeState.EndedWord)
			{
				if(wordState==WordState.ReadingCharset)
				{
					byte[] quad = new byte[4];
					int quadCount = 0;
					while(true)
					{
						// Pending decoded bytes are written first, and the loop breaks while any
						// remain.
						int count = Math.Min(decodedCount, sizeOut);
						if(bufferOut != null)
						{
							Buffer.BlockCopy(decoded, decodedIndex, bufferOut, offsetOut, count);
							sizeOut -= count;
						}
						offsetOut += count;
						decodedCount -= count;
						if(decodedCount != 0)
						{
							decodedIndex += count;
							break;
						}
						decodedIndex = 0;
						if(wordCount == 0)
							break;
						// Byte arithmetic wraps values under 32. The length check keeps the table
						// lookup in range, and lookups of 64 or more are skipped.
						byte value = (byte)(word[wordIndex++] - 32);
						wordCount--;
						if(value<EncoderBase.lg.b.Length)
						{
							value = EncoderBase.lg.b[value];
							if(value<64)
								quad[quadCount++] = value;
						}
						// Four values pack into three bytes; a final partial group of 3 or 2
						// values yields 2 or 1 bytes, and a lone value yields none.
						if(quadCount == 4 || (wordCount == 0 && quadCount != 0))
						{
							decodedIndex = decodedCount = 0;
							if(quadCount>1)
								decoded[decodedCount++] = (byte)(quad[0] << 2 | quad[1] >> 4);
							if(quadCount>2)
								decoded[decodedCount++] = (byte)(quad[1] << 4 | quad[2] >> 2);
							if(quadCount>3)
								decoded[decodedCount++] = (byte)(quad[2] << 6 | quad[3]);
							quadCount = 0;
						}
					}
				}
				else
				{
					while(wordCount != 0 && sizeOut != 0)
					{
						byte value = word[wordIndex++];
						wordCount--;
						// '=' needs two more bytes to form a pair. If either table lookup gives
						// 255, a literal '=' is written instead. '_' stands for a space.
						if('='==value && wordCount>=2)
						{
							byte high = EncoderBase.lg.c[word[wordIndex++]];
							byte low = EncoderBase.lg.c[word[wordIndex++]];
							wordCount -= 2;
							if(high == 255 || low == 255)
								value = (byte)'=';
							else
								value = (byte)(high << 4 | low);
						}
						else if('_'==value)
						{
							value = 32;
						}
						if(bufferOut != null)
						{
							bufferOut[offsetOut] = value;
							sizeOut--;
						}
						offsetOut++;
					}
				}
				if(wordCount != 0 || (wordState==WordState.ReadingCharset && decodedCount != 0))
					break;
				// The word is fully written, so whitespace before it is discarded. `Failed` then
				// collects any whitespace that follows.
				whitespaceCount = 0;
				state = DecodeState.Failed;
			}
			// At the end of flushed input, any partial word or buffered whitespace is forced out
			// as literal text.
			if(0==sizeIn && flush)
				state = DecodeState.PlainText;
			if(state==DecodeState.PlainText)
			{
				// Buffered whitespace is flushed before the word bytes so that the original order
				// is kept.
				if(whitespaceCount != 0)
				{
					int count = Math.Min(whitespaceCount, sizeOut);
					if(bufferOut != null)
					{
						Buffer.BlockCopy(whitespace, whitespaceIndex, bufferOut, offsetOut, count);
						sizeOut -= count;
					}
					offsetOut += count;
					whitespaceCount -= count;
					if(whitespaceCount != 0)
					{
						whitespaceIndex += count;
						break;
					}
					whitespaceIndex = 0;
				}
				if(wordCount != 0)
				{
					int count = Math.Min(wordCount, sizeOut);
					if(bufferOut != null)
					{
						Buffer.BlockCopy(word, wordIndex, bufferOut, offsetOut, count);
						sizeOut -= count;
					}
					offsetOut += count;
					wordCount -= count;
					if(wordCount != 0)
					{
						wordIndex += count;
						break;
					}
					wordIndex = 0;
				}
				// With no output room left, the loop stops before consuming input, so no byte is
				// lost.
				if(0==sizeOut)
					break;
			}
			if(0==sizeIn)
				break;
			byte current = bufferIn[offsetIn++];
			sizeIn--;
			switch(state)
			{
				case DecodeState.PlainText:
					if('='==current)
					{
						wordCount = wordIndex = 0;
						word[wordCount++] = current;
						state = DecodeState.CharsetStart;
					}
					else
					{
						if(0==sizeOut)
							throw new Exception();
						if(bufferOut != null)
						{
							bufferOut[offsetOut] = current;
							sizeOut--;
						}
						offsetOut++;
					}
					break;
				case DecodeState.CharsetStart:
					word[wordCount++] = current;
					if('?'==current)
						state = DecodeState.EscapeStart;
					else
						state = DecodeState.PlainText;
					break;
				case DecodeState.EscapeStart:
					word[wordCount++] = current;
					// A charset field longer than 47 bytes abandons the word.
					if(wordCount - 2>47)
					{
						state = DecodeState.PlainText;
					}
					else if(!IsTokenChar(current))
					{
						if('?'==current)
						{
							encodingIndex = wordCount;
							state = DecodeState.EncodingMarker;
						}
						else
						{
							state = DecodeState.PlainText;
						}
					}
					break;
				case DecodeState.EncodingMarker:
					word[wordCount++] = current;
					// The encoding field must be one byte followed by '?'. A third byte after
					// `encodingIndex` abandons the word.
					if(wordCount - encodingIndex>2)
					{
						state = DecodeState.PlainText;
					}
					else if(!IsTokenChar(current))
					{
						if('?'==current)
							state = DecodeState.TrailingText;
						else
							state = DecodeState.PlainText;
					}
					break;
				case DecodeState.TrailingText:
					word[wordCount++] = current;
					ContinueEncodedText(current);
					break;
				case DecodeState.EncodedText:
					word[wordCount++] = current;
					// A '?' inside the text must be followed by '=' to close the word. In Q text a
					// '?' not followed by '=' is kept as text, while in B text it abandons the
					// word.
					byte encoding = word[encodingIndex];
					if('='!=current)
					{
						if(encoding == (byte)'Q' || encoding == (byte)'q')
						{
							state = DecodeState.TrailingText;
							ContinueEncodedText(current);
						}
						else
						{
							state = DecodeState.PlainText;
						}
						break;
					}
					if(word[encodingIndex + 1] != (byte)'?')
						encoding = 0;
					if(encoding == (byte)'B' || encoding == (byte)'b')
					{
						wordState = WordState.ReadingCharset;
						decodedIndex = decodedCount = 0;
					}
					else if(encoding == (byte)'Q' || encoding == (byte)'q')
					{
						wordState = WordState.ReadingEncoding;
					}
					else
					{
						wordState = WordState.Finished;
						state = DecodeState.PlainText;
						break;
					}
					// Example: for `=?utf-8?B?SGk=?=`, `encodingIndex` is 8, so the charset length
					// is 8-1-2=5 ("utf-8"). Then `wordIndex` becomes 10 and `wordCount` becomes
					// 16-12=4, which covers `SGk=`. A '*' in the name cuts the charset off at that
					// point.
					if(charset == null || charset.Length == 0)
					{
						int length = encodingIndex - 1 - 2;
						int star = Array.IndexOf<byte>(word, (byte)'*', 2, length);
						if(star != -1)
							length = star - 2;
						charset = new byte[length];
						Buffer.BlockCopy(word, 2, charset, 0, length);
					}
					wordIndex = encodingIndex + 2;
					wordCount -= 2 + wordIndex;
					state = DecodeState.EndedWord;
					break;
				case DecodeState.Failed:
					// After a decoded word, whitespace is held back in case another word follows.
					// Past 128 bytes, the current byte is pushed back and the held whitespace is
					// emitted as text.
					if(EncoderBase.a(current))
					{
						if(whitespace.Length == whitespaceCount)
						{
							if(whitespace.Length == MaxWhitespaceSize)
							{
								offsetIn--;
								sizeIn++;
								state = DecodeState.PlainText;
								break;
							}
							byte[] larger = new byte[MaxWhitespaceSize];
							Buffer.BlockCopy(whitespace, 0, larger, 0, whitespaceCount);
							whitespace = larger;
						}
						whitespace[whitespaceCount++] = current;
					}
					else if('='==current)
					{
						wordCount = wordIndex = 0;
						word[wordCount++] = current;
						state = DecodeState.CharsetStart;
					}
					else
					{
						// Any other byte is unread so that `PlainText` handles it after the
						// buffered whitespace has been written.
						offsetIn--;
						sizeIn++;
						state = DecodeState.PlainText;
					}
					break;
				case DecodeState.EndedWord:
				default:
					throw new Exception();
			}
		}
		sizeInUsed = offsetIn - sizeInUsed;
		sizeOutUsed = offsetOut - sizeOutUsed;
		// Without flush, completion only means all input was consumed. With flush, nothing may be
		// pending either.
		completed = 0 == sizeIn && (!flush || this.state == DecodeState.PlainText && this.whitespaceCount == 0 && 0 == this.wordCount);
		if(flush)
		{
			if(completed==true)
			{
				state = DecodeState.Complete;
			}
		}
	}
	void ContinueEncodedText(byte current)
	{
		// When one slot remains, the buffer doubles up to `maxWordSize` (80 becomes 160, and so
		// on). At the cap the word is abandoned and emitted literally.
		if(wordCount == word.Length - 1)
		{
			if(word.Length>=maxWordSize)
			{
				state = DecodeState.PlainText;
				return;
			}
			byte[] larger = new byte[Math.Min(word.Length * 2, maxWordSize)];
			Buffer.BlockCopy(word, 0, larger, 0, wordCount);
			word = larger;
		}
		if('?'==current)
			state = DecodeState.EncodedText;
	}
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
	}
	static bool IsTokenChar(byte value)
	{
		// Bytes of 128 or more are never token bytes. Others are tested against bit 64 of the
		// table entry.
		if(value<128)
		{
			return 0 != (EncoderBase.lg.d[value] & 64);
		}
		else
		{
			return false;
		}
	}
	internal override sealed void Reset()
	{
		// Only the state is reset here; the next `Decode` call clears the charset, word and
		// whitespace.
		state = DecodeState.Complete;
	}
	internal string GetCharsetName()
	{
		// Returns null until a word has been decoded since the stream began.
		if(charset != null)
			return Encoding.ASCII.GetString(charset);
		return null;
	}
}
