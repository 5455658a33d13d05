/*
 * Fills a char buffer from one of two inputs: a TextReader, or a ConverterTarget that hands over
 * chunks. A '\0' is kept just after the last valid character. The unread text spans start to end.
 * Advance moves start forward as the consumer uses text. ReadChunk tops up the buffer, calling
 * MakeRoom to compact or grow it, and rebases the caller's offsets onto the new start. GetBuffer
 * and Commit let a caller write straight into the free tail. Release drops every reference.
 */
using System;
using System.IO;

internal class BufferedCharReader : ChunkReader, IDisposable
{
	private char[] buffer;

	private int end;

	private int start;

	private IInputNotifier flushHandler;

	private TextReader reader;

	private char[] sourceChars;

	private int sourceLength;

	private int sourceOffset;

	private int sourcePosition;

	private ConverterTarget source;

	/// <summary>
	/// fromSource chooses which input is used. The `as` cast leaves that field null if the object
	/// has a different type.
	/// </summary>
	public BufferedCharReader(object input, bool fromSource, int depth, bool smallBuffer, IInputNotifier flushHandler)
	{
		this.flushHandler = flushHandler;
		if (!fromSource)
		{
			this.reader = input as TextReader;
		}
		else
		{
			this.source = input as ConverterTarget;
		}
		MaxLength = depth;
		// Initial size only; MakeRoom can grow the buffer up to MaxLength + 1 characters.
		buffer = new char[smallBuffer ? 123 : 4096];
		if (this.source != null)
		{
			// Registers this reader with the source that supplies its chunks.
			this.source.Attach(this);
		}
	}

	/// <summary>
	/// Accepts count characters written past end into the space that GetBuffer reports, then
	/// restores the terminator.
	/// </summary>
	public void Commit(int count)
	{
		end += count;
		buffer[end] = '\0';
	}

	protected override void Release()
	{
		reader = null;
		source = null;
		buffer = null;
		sourceChars = null;
		base.Release();
	}

	/// <summary>
	/// Compacts unread text to index 0 while free space beyond the terminator remains and either
	/// start is past 0 or the buffer has reached its limit. Otherwise it doubles the buffer, capped
	/// at MaxLength + 1 and at int.MaxValue. For example, 4096 with MaxLength 10000 grows to 8192. It
	/// returns false when the buffer is full at the limit.
	/// </summary>
	private bool MakeRoom()
	{
		if (buffer.Length - (end - start) > 1 && (start >= 1 || buffer.Length >= MaxLength + 1L))
		{
			System.Buffer.BlockCopy(buffer, start * 2, buffer, 0, (end - start + 1) * 2);
			end -= start;
			start = 0;
			return true;
		}
		if (buffer.Length >= MaxLength + 1L)
		{
			return false;
		}
		long num = buffer.Length * 2;
		if (num > MaxLength + 1L)
		{
			num = MaxLength + 1L;
		}
		if (num > 2147483647L)
		{
			num = 2147483647L;
		}
		char[] array = new char[(int)num];
		System.Buffer.BlockCopy(buffer, start * 2, array, 0, (end - start + 1) * 2);
		buffer = array;
		end -= start;
		start = 0;
		return true;
	}

	public void GetBuffer(out char[] childText, out int childLength, out int whitespaceLength, out int nameChars)
	{
		childText = buffer;
		childLength = end;
		// One slot is held back for the '\0' terminator.
		whitespaceLength = buffer.Length - end - 1;
		nameChars = end - start;
	}

	public override bool ReadChunk(ref char[] chars, ref int offsetStart, ref int len, ref int offsetTentativeEnd)
	{
		// Counts characters beyond the caller's tentative end, including ones already buffered.
		int value = end - offsetTentativeEnd;
		if (buffer.Length - end <= 1 && !MakeRoom() && value == 0)
		{
			return true;
		}
		// Reads until input ends or only the terminator slot is free.
		while (!IsFinished && buffer.Length - end > 1)
		{
			if (source == null)
			{
				int read = reader.Read(buffer, end, buffer.Length - end - 1);
				if (read != 0)
				{
					end += read;
					buffer[end] = '\0';
					value += read;
				}
				else
				{
					IsFinished = true;
				}
				flushHandler.Notify();
			}
			else
			{
				// A new chunk is fetched only after the previous one is fully copied. If
				// TryGetChunk returns false, nothing is available now and the loop stops.
				if (sourceLength == 0 && !source.TryGetChunk(out sourceChars, out sourceOffset, out sourceLength, out IsFinished))
				{
					break;
				}
				if (sourceLength - sourcePosition != 0)
				{
					int val = Math.Min(sourceLength - sourcePosition, buffer.Length - end - 1);
					System.Buffer.BlockCopy(sourceChars, (sourceOffset + sourcePosition) * 2, buffer, end * 2, val * 2);
					sourcePosition += val;
					end += val;
					buffer[end] = '\0';
					value += val;
					// Once a chunk is fully copied, it is released and the chunk fields are reset
					// for the next fetch.
					if (sourceLength - sourcePosition == 0)
					{
						source.ReleaseChunk(sourceLength);
						sourceOffset = 0;
						sourceLength = 0;
						sourcePosition = 0;
						sourceChars = null;
					}
				}
			}
		}
		chars = buffer;
		// Rebases the caller's span after compaction. For example, offsetStart 100, len 150 and
		// start 0 give len 50 and offsetStart 0.
		if (offsetStart != start)
		{
			len = start + (len - offsetStart);
			offsetStart = start;
		}
		offsetTentativeEnd = end;
		// Returns true when new characters arrived or input is finished. False means no data is
		// available yet.
		if (value != 0)
		{
			return true;
		}
		return IsFinished;
	}

	/// <summary>
	/// Moves the characters from `from` to end down to target and returns the new end. For example,
	/// target 10, from 15 and end 20 give end 15.
	/// </summary>
	public override int ReplaceTail(int target, int from)
	{
		if (from == end)
		{
			end = target;
			buffer[target] = '\0';
			return target;
		}
		System.Buffer.BlockCopy(buffer, from * 2, buffer, target * 2, (end - from) * 2);
		end = target + (end - from);
		buffer[end] = '\0';
		return end;
	}

	/// <summary>
	/// Marks count characters as consumed, so MakeRoom can reclaim them by compacting.
	/// </summary>
	public override void Advance(int count)
	{
		start += count;
	}
}
