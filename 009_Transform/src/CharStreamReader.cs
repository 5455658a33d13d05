/*
 * Decodes bytes from either a plain Stream or a ChunkSource into a char buffer that the caller
 * reads through ReadChunk, Advance and ReplaceTail. ReadChunk stages bytes in a byte buffer or
 * decodes straight from the current chunk, and each path goes through Decode, which on the first
 * bytes of input detects a byte order mark and strips the preamble. While an IAutoFlushable target
 * is attached and positions stay within saveLimit, bytes that leave the byte buffer are copied
 * into savedBytes. TryChangeEncoding can then clear the decoded text and make ReadChunk replay
 * those bytes from position 0 under the new encoding.
 */
using System;
using System.IO;
using System.Text;

class CharStreamReader : ChunkReader
{
	Decoder decoder;
	bool detectEncoding;
	Encoding encoding;
	bool atEnd;
	/// <summary>
	/// Bytes handled per decode step: 1 in minimal mode, otherwise 64.
	/// </summary>
	int readUnit;
	/// <summary>
	/// Worst-case chars from one readUnit of bytes; ReadChunk keeps more free space than this in
	/// chars before it decodes.
	/// </summary>
	int maxCharsPerRead;
	char[] chars;
	/// <summary>
	/// Live text is chars[charsStart..charsEnd), followed by a '\0' that Decode and ReplaceTail
	/// write.
	/// </summary>
	int charsEnd;
	int charsStart;
	byte[] preamble;
	IInputNotifier inputNotifier;
	Stream stream;
	byte[] chunk;
	int chunkLength;
	int chunkOffset;
	int chunkPosition;
	ChunkSource chunkSource;
	bool endOfInput;
	byte[] bytes;
	int bytesStart;
	int bytesEnd;
	/// <summary>
	/// Input offset of bytes[0], or of the current chunk's start when decoding directly from it;
	/// Decode treats a position of 0 as the start of input.
	/// </summary>
	int bytePosition;
	ByteQueue savedBytes;
	IAutoFlushable flushable;
	/// <summary>
	/// Set by TryChangeEncoding so that ReadChunk decodes savedBytes before it reads new input.
	/// </summary>
	bool replayPending;
	int saveLimit;
	IEncodingChangeListener encodingListener;

	public CharStreamReader(Stream input, bool isChunkSource, Encoding initialEncoding, bool detectEncodingFromBom, int maxLength, int saveLimit, int bufferSize, bool minimal, IEncodingChangeListener listener, IInputNotifier notifier)
	{
		inputNotifier = notifier;
		encodingListener = listener;
		this.saveLimit = saveLimit;
		if (isChunkSource)
			chunkSource = input as ChunkSource;
		else
			stream = input;
		encoding = initialEncoding;

		if (encodingListener != null)
			encodingListener.ApplyOption(ChangeKind.Encoding, initialEncoding);

		decoder = encoding.GetDecoder();
		preamble = encoding.GetPreamble();
		detectEncoding = detectEncodingFromBom;
		readUnit = minimal ? 1 : 64;
		maxCharsPerRead = MaxCharCount(readUnit);
		// Rounds up to a multiple of 1024, so 1500 becomes 2048; int.MaxValue is kept as is
		// because adding 1023 would overflow.
		MaxLength = maxLength == int.MaxValue ? maxLength : (minimal ? maxLength : ((maxLength + 1023) / 1024 * 1024));
		chars = new char[minimal ? 55 : Math.Min(4096, MaxLength)];
		if (chunkSource != null)
			bytes = new byte[Math.Max(readUnit * 2, 8)];
		else
		{
			// Stream mode sizes the byte buffer so one full read can fill the initial char buffer.
			var size = Math.Max(MaxBytesForChars(chars.Length), bufferSize);
			bytes = new byte[size];
		}
	}

	/// <summary>
	/// Past saveLimit saving stops for good, unless force is set: the target is released and the
	/// preamble dropped.
	/// </summary>
	void SaveBytes(byte[] buffer, int offset, int count, int position, bool force)
	{
		if (force || position <= saveLimit)
		{
			if (savedBytes == null)
				savedBytes = new ByteQueue();
			byte[] target;
			int index;
			savedBytes.GetWriteBuffer(count, out target, out index);
			Buffer.BlockCopy(buffer, offset, target, index, count);
			savedBytes.Commit(count);
			return;
		}

		flushable.Release();
		flushable = null;
		preamble = null;
	}

	/// <summary>
	/// Inverts MaxCharCount to give the largest byte count whose worst-case char count does not
	/// exceed charCount, for example 4095 bytes for 4096 chars under UTF-8, where MaxCharCount adds
	/// 1.
	/// </summary>
	int MaxBytesForChars(int charCount)
	{
		if (charCount == MaxCharCount(charCount))
			return charCount;
		if (charCount == MaxCharCount(charCount - 1))
			return charCount - 1;
		if (charCount == MaxCharCount(charCount - 3))
			return charCount - 3;
		int probe = charCount - 4;
		int probeChars = MaxCharCount(probe);
		// General case: scales from a probe value, then steps up and back down until
		// MaxCharCount(result) is the last value not above charCount.
		int result = (int)((float)(probe * charCount) / (float)probeChars);
		while (MaxCharCount(result) < charCount)
			result++;
		do
			result--;
		while (MaxCharCount(result) > charCount);
		return result;
	}

	/// <summary>
	/// Returns the bytes consumed, including any stripped preamble, and advances offset past them.
	/// </summary>
	int Decode(byte[] buffer, ref int offset, int end, int position, bool flush)
	{
		int skipped = 0;
		if (position == 0)
		{
			if (detectEncoding)
				DetectEncoding(buffer, offset, end);
			// The preamble is compared only when the whole preamble is present in the range; once
			// a match is skipped, the flushable target is released.
			if (preamble.Length != 0 && end - offset >= preamble.Length)
			{
				int matched = 0;
				while (matched < preamble.Length && preamble[matched] == buffer[offset + matched])
					matched++;
				if (matched == preamble.Length)
				{
					offset += preamble.Length;
					skipped = preamble.Length;
					if (flushable != null)
					{
						flushable.Release();
						flushable = null;
					}
				}
			}
			// Clearing preamble limits the check to the first call; TryChangeEncoding restores it
			// for a replay.
			atEnd = true;
			preamble = null;
		}
		int count = end - offset;
		// Caps input so the output and its terminator fit, e.g. under UTF-8 with 96 free chars,
		// MaxCharCount(96)=97 forces count=MaxBytesForChars(95)=94.
		if (MaxCharCount(count) >= chars.Length - charsEnd)
			count = MaxBytesForChars(chars.Length - charsEnd - 1);
		int charCount = decoder.GetChars(buffer, offset, count, chars, charsEnd);
		charsEnd += charCount;
		chars[charsEnd] = '\0';
		offset += count;
		return count + skipped;
	}

	/// <summary>
	/// Checks the standard byte order marks: FE FF for UTF-16 big endian, FF FE for UTF-16 little
	/// endian, FF FE 00 00 for UTF-32 little endian, EF BB BF for UTF-8, and 00 00 FE FF for UTF-32
	/// big endian.
	/// </summary>
	void DetectEncoding(byte[] buffer, int offset, int end)
	{
		if (end - offset < 2)
			return;
		Encoding detected = null;
		if (buffer[offset] == 254 && buffer[offset + 1] == 255)
			detected = Encoding.BigEndianUnicode;
		else if (buffer[offset] == 255 && buffer[offset + 1] == 254)
		{
			// FF FE followed by two zero bytes is taken as UTF-32 rather than UTF-16.
			if (end - offset >= 4 && buffer[offset + 2] == 0 && buffer[offset + 3] == 0)
				detected = Encoding.UTF32;
			else
				detected = Encoding.Unicode;
		}
		else if (end - offset >= 3 && buffer[offset] == 239 && buffer[offset + 1] == 187 && buffer[offset + 2] == 191)
			detected = Encoding.UTF8;
		else if (end - offset >= 4 && buffer[offset] == 0 && buffer[offset + 1] == 0 && buffer[offset + 2] == 254 && buffer[offset + 3] == 255)
			detected = new UTF32Encoding(true, true);
		if (detected == null)
			return;
		encoding = detected;
		decoder = encoding.GetDecoder();
		preamble = encoding.GetPreamble();
		// The char-per-byte ratio changes with the encoding, so the reserved space is recomputed.
		maxCharsPerRead = MaxCharCount(readUnit);
		if (flushable != null)
		{
			flushable.Release();
			flushable = null;
		}
	}

	protected override void Release()
	{
		IDisposable disposable = savedBytes as IDisposable;
		if (disposable != null)
			disposable.Dispose();
		savedBytes = null;
		stream = null;
		chunkSource = null;
		chars = null;
		bytes = null;
		chunk = null;
		preamble = null;
		flushable = null;
		base.Release();
	}

	/// <summary>
	/// Makes room for at least maxCharsPerRead+1 chars after the live text, either by shifting it
	/// to index 0 or by growing the array, up to MaxLength plus one read.
	/// </summary>
	bool EnsureSpace()
	{
		long limit = (long)MaxLength + (maxCharsPerRead + 1);
		// Shifting in place is done only if it reclaims at least one read's worth, or if the array
		// has already reached its limit.
		if (chars.Length - (charsEnd - charsStart) >= maxCharsPerRead + 1
			&& (charsStart >= maxCharsPerRead || chars.Length >= limit))
		{
			// BlockCopy counts bytes, hence the factor of 2; the +1 carries the '\0' terminator.
			Buffer.BlockCopy(chars, charsStart * 2, chars, 0, (charsEnd - charsStart + 1) * 2);
			charsEnd -= charsStart;
			charsStart = 0;
			return true;
		}
		if (chars.Length >= limit)
			return false;
		// Doubles the array, for example 4096 to 8192, clamped to the limit and to int.MaxValue.
		long size = chars.Length * 2L;
		if (size > limit)
			size = limit;
		if (size > int.MaxValue)
			size = int.MaxValue;
		if (size - (charsEnd - charsStart) < maxCharsPerRead + 1)
			return false;
		char[] array;
		try
		{
			array = new char[size];
		}
		catch (OutOfMemoryException e)
		{
			throw new LimitExceededException("TagTooLong", e);
		}
		Buffer.BlockCopy(chars, charsStart * 2, array, 0, (charsEnd - charsStart + 1) * 2);
		chars = array;
		charsEnd -= charsStart;
		charsStart = 0;
		return true;
	}

	/// <summary>
	/// Code pages 65001 (UTF-8) and 54936 (GB18030) get tighter bounds than GetMaxCharCount, at n+1
	/// and n+3.
	/// </summary>
	int MaxCharCount(int byteCount)
	{
		if (encoding.CodePage == 65001)
		{
			return byteCount + 1;
		}
		if (encoding.CodePage == 54936)
		{
			return byteCount + 3;
		}
		return encoding.GetMaxCharCount(byteCount);
	}

	bool TryGetSavedBytes(out byte[] buffer, out int start, out int end)
	{
		int count;
		if (savedBytes.Count() == 0)
		{
			buffer = null;
			start = 0;
			end = 0;
			return false;
		}
		// Only one contiguous segment of the queue is returned, so a replay can take several
		// passes.
		savedBytes.GetReadBuffer(out buffer, out start, out count);
		end = start + count;
		return true;
	}

	/// <summary>
	/// Returns true when chars were decoded or input is finished; otherwise it returns atEnd. It
	/// also returns true early, without decoding, when EnsureSpace cannot make room.
	/// </summary>
	public override bool ReadChunk(ref char[] buffer, ref int start, ref int current, ref int end)
	{
		if (chars.Length - charsEnd <= maxCharsPerRead && !EnsureSpace())
			return true;
		int decoded = 0;
		while ((!endOfInput || bytesEnd - bytesStart != 0 || replayPending) && chars.Length - charsEnd > maxCharsPerRead)
		{
			// At input start at least 4 bytes are gathered, so BOM detection can see a 4-byte
			// mark.
			int threshold = bytePosition != 0 ? readUnit : Math.Max(4, readUnit);
			if (bytesEnd - bytesStart >= threshold || (endOfInput && !replayPending))
			{
				decoded += Decode(bytes, ref bytesStart, bytesEnd, bytePosition + bytesStart, endOfInput);
				continue;
			}
			// Replayed bytes advance bytePosition from 0, so the first of them gets the preamble
			// check again.
			if (replayPending)
			{
				byte[] saved;
				int savedStart, savedEnd;
				if (TryGetSavedBytes(out saved, out savedStart, out savedEnd))
				{
					int first = savedStart;
					decoded += Decode(saved, ref savedStart, savedEnd, bytePosition, false);
					bytePosition += savedStart - first;
					SkipSaved(savedStart - first);
				}
				else
					replayPending = false;
				continue;
			}
			if (chunkSource == null)
			{
				// Compacts when less than readUnit remains at the tail; the prefix being discarded
				// is saved first.
				if (bytes.Length - bytesEnd < readUnit)
				{
					if (flushable != null)
						SaveBytes(bytes, 0, bytesStart, bytePosition, false);
					Buffer.BlockCopy(bytes, bytesStart, bytes, 0, bytesEnd - bytesStart);
					bytePosition += bytesStart;
					bytesEnd -= bytesStart;
					bytesStart = 0;
				}
				// A read of 0 marks end of input, and the remaining bytes are then decoded.
				int read = stream.Read(bytes, bytesEnd, bytes.Length - bytesEnd);
				if (read != 0)
				{
					bytesEnd += read;
					inputNotifier.Notify();
				}
				else
					endOfInput = true;
				decoded += Decode(bytes, ref bytesStart, bytesEnd, bytePosition + bytesStart, endOfInput);
				continue;
			}
			if (chunkLength == 0)
			{
				if (!chunkSource.TryGetChunk(out chunk, out chunkOffset, out chunkLength, out endOfInput))
					break;
			}
			else if (chunkLength - chunkPosition == 0)
			{
				if (flushable != null)
					SaveBytes(chunk, chunkOffset, chunkLength, bytePosition, false);
				chunkSource.Consume(chunkLength);
				bytePosition += chunkLength;
				chunkLength = 0;
				chunkPosition = 0;
				break;
			}
			int remaining = chunkLength - chunkPosition;
			int minimum = bytePosition == 0 ? Math.Max(4, readUnit) : readUnit;
			if (remaining >= minimum)
			{
				if (bytesEnd - bytesStart != 0)
				{
					// At input start the byte buffer is topped up from the chunk, so the BOM check
					// sees the staged bytes and the chunk bytes together.
					if (bytePosition == 0 && bytesStart == 0)
					{
						int fill = Math.Max(4, readUnit) - (bytesEnd - bytesStart);
						Buffer.BlockCopy(chunk, chunkOffset + chunkPosition, bytes, bytesEnd, fill);
						bytesEnd += fill;
						chunkSource.Consume(fill);
						chunkLength -= fill;
						chunkOffset += fill;
					}
					decoded += Decode(bytes, ref bytesStart, bytesEnd, bytePosition + bytesStart, false);
				}
			}
			else
			{
				// A chunk tail shorter than one step is copied into bytes and the whole chunk is
				// consumed, so it can join the next chunk.
				if (remaining != 0)
				{
					if (bytes.Length - bytesEnd < remaining)
					{
						if (flushable != null)
							SaveBytes(bytes, 0, bytesStart, bytePosition, false);
						Buffer.BlockCopy(bytes, bytesStart, bytes, 0, bytesEnd - bytesStart);
						bytePosition += bytesStart;
						bytesEnd -= bytesStart;
						bytesStart = 0;
					}
					// Chunk bytes already decoded directly are saved at their real offset, which
					// lies after the staged bytes.
					if (chunkPosition != 0)
					{
						if (flushable != null)
							SaveBytes(chunk, chunkOffset, chunkPosition, bytePosition + bytesEnd, false);
						bytePosition += chunkPosition;
					}
					Buffer.BlockCopy(chunk, chunkOffset + chunkPosition, bytes, bytesEnd, chunkLength - chunkPosition);
					bytesEnd += chunkLength - chunkPosition;
					chunkSource.Consume(chunkLength);
					chunkLength = 0;
					chunkPosition = 0;
					int needed = bytePosition == 0 ? Math.Max(4, readUnit) : readUnit;
					// Not enough bytes yet, so the loop waits for the next chunk.
					if (bytesEnd - bytesStart < needed)
						break;
				}
				decoded += Decode(bytes, ref bytesStart, bytesEnd, bytePosition + bytesStart, endOfInput);
			}
			// The chunk is decoded in place only when there is char space, chunk data remains, and
			// the staging buffer is empty.
			if (chars.Length - charsEnd <= maxCharsPerRead || chunkLength - chunkPosition == 0 || bytesEnd - bytesStart != 0)
				continue;
			if (bytesEnd != 0)
			{
				if (flushable != null)
					SaveBytes(bytes, 0, bytesStart, bytePosition, false);
				bytePosition += bytesStart;
				bytesEnd = 0;
				bytesStart = 0;
			}
			int index = chunkOffset + chunkPosition;
			decoded += Decode(chunk, ref index, chunkOffset + chunkLength, bytePosition + chunkPosition, false);
			chunkPosition = index - chunkOffset;
		}
		if (endOfInput && bytesEnd - bytesStart == 0)
			IsFinished = true;
		if (buffer != chars)
			buffer = chars;
		if (start != charsStart)
		{
			// Keeps current at the same distance from start, so start 100, current 130 and
			// charsStart 0 give current 30.
			current = charsStart + (current - start);
			start = charsStart;
		}
		end = charsEnd;
		if (decoded != 0 || IsFinished)
			return true;
		return atEnd;
	}

	/// <summary>
	/// Truncates the text at position and rewrites the terminator.
	/// </summary>
	public override int ReplaceTail(int position, int length)
	{
		charsEnd = position;
		chars[position] = '\0';
		return position;
	}

	public override void Advance(int count)
	{
		// Consumed chars are reclaimed later by EnsureSpace.
		charsStart += count;
	}

	void SkipSaved(int count)
	{
		savedBytes.Skip(count);
	}

	/// <summary>
	/// Returns false without changing anything when the code page is unchanged, and in that case
	/// stops saving and discards saved bytes. It also returns false when no open target remains,
	/// because replay needs the saved bytes.
	/// </summary>
	public bool TryChangeEncoding(Encoding newEncoding)
	{
		if (encoding.CodePage == newEncoding.CodePage)
		{
			if (flushable != null)
			{
				flushable.Release();
				flushable = null;
				if (savedBytes != null)
				{
					savedBytes.Clear();
					savedBytes = null;
				}
			}
			return false;
		}

		if (flushable == null || !flushable.IsOpen())
			return false;

		flushable.HasMore();
		encoding = newEncoding;
		decoder = encoding.GetDecoder();
		preamble = encoding.GetPreamble();

		if (encodingListener != null)
			encodingListener.ApplyOption(ChangeKind.Encoding, newEncoding);

		atEnd = true;
		maxCharsPerRead = MaxCharCount(readUnit);

		// Staged bytes are force-saved and bytePosition is reset so the replay covers them; if
		// bytePosition is already 0, they are simply re-decoded in place from bytesStart 0.
		if (bytesEnd != 0 && bytePosition != 0)
		{
			SaveBytes(bytes, 0, bytesEnd, bytePosition, true);
			bytesEnd = 0;
			bytePosition = 0;
		}

		bytesStart = 0;
		chunkPosition = 0;
		flushable = null;
		// Decoded text is discarded, since it is rebuilt from the replayed bytes.
		charsEnd = (charsStart = 0);

		bool flag;
		if (savedBytes != null)
		{
			flag = savedBytes.Count() != 0;
		}
		else
		{
			flag = false;
		}

		replayPending = flag;

		return true;
	}

	public override void Visit(IAutoFlushable target)
	{
		// A target is attached only when saving is enabled, though null can always clear it.
		if (saveLimit != 0 || target == null)
			flushable = target;
	}

	public Encoding CurrentEncoding()
	{
		return encoding;
	}

	public bool IsAtEnd()
	{
		return atEnd;
	}

	public void SetAtEnd(bool value)
	{
		atEnd = value;
	}
}
