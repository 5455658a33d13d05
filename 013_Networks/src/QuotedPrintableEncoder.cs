using System;
using Valrozo.Networks.Mime;

/// <summary>
/// Quoted-Printable encodes data in accordance with rfc2045.
/// </summary>
/// <remarks>
/// Quoted-Printable encodes data in accordance with rfc2045.
/// </remarks>
internal class QuotedPrintableEncoder : EncoderBase
{
	const int SOFT_MAX_LEN = 76;
	byte[] encodeBuffer = null;
	int encodeBufferIndex = 0;
	int encodeBufferLevel = 0;
	byte previousCharacter;
	int lineBytesWritten;
	bool isFinalBlock;
	[Flags] enum EncoderFlags { HasPendingOutput = (1 << 0), PendingWhitespace = (1 << 1), CarriageReturnSeen = (1 << 2), SoftBreak = (1 << 3), None = 0 }
	EncoderFlags encoderDirtyFlags;

	/// <summary>
	/// Gets or sets the length of the current output line.
	/// </summary>
	public int CurrentColumn {
		get { return lineBytesWritten; }
		set { lineBytesWritten = value; }
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="QuotedPrintableEncoder"/> class.
	/// </summary>
	/// <remarks>
	/// Creates a new quoted-printable encoder.
	/// </remarks>
	public QuotedPrintableEncoder () : base ()
	{
		// The largest write in one step is 7 bytes: for example "=" and "=0A=" followed by CRLF
		// after a whitespace flush.
		encodeBuffer = new byte[7];
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="QuotedPrintableEncoder"/> class.
	/// </summary>
	/// <param name="isFinalBlock">
	/// The initial value of <see cref="IsFinalBlock"/>.</param>
	public QuotedPrintableEncoder (bool isFinalBlock) : base ()
	{
		encodeBuffer = new byte[7];
		IsFinalBlock = isFinalBlock;
	}
	
	internal sealed override EncoderBase Clone ()
	{
		QuotedPrintableEncoder clone = MemberwiseClone () as QuotedPrintableEncoder;
		// The buffer is copied so that a clone's pending output is not shared with the original.
		clone.encodeBuffer = encodeBuffer.Clone () as byte[];
		return clone;
	}
	
	/// <summary>
	///   Converts unencoded bytes into quoted-printable bytes.
	/// </summary>
	///
	/// <param name="input">
	///   A byte array containing data to be converted to quoted-printable bytes.
	/// </param>
	///
	/// <param name="inputIndex">
	///   Beginning index of the data in <paramref name="input"/>.
	/// </param>
	///
	/// <param name="inputSize">
	///   The number of bytes in <paramref name="input"/> to encode.
	/// </param>
	///
	/// <param name="output">
	///   A byte array that receives the quoted-printable bytes.
	/// </param>
	///
	/// <param name="outputIndex">
	///   Beginning index of the data in <paramref name="output"/>.
	/// </param>
	///
	/// <param name="outputSize">
	///   The number of bytes available in <paramref name="output"/>.
	/// </param>
	///
	/// <param name="flushRemaining">
	///   Specifies whether or not the encoder should flush its internal state at the end of an encoding session.
	/// </param>
	///
	/// <param name="bytesConsumed">
	///  Actual number of input bytes consumed.
	/// </param>
	///
	/// <param name="bytesEncoded">
	///  Actual number of bytes written to <paramref name="output"/>.
	/// </param>
	///
	/// <param name="fullyConsumed">
	///  <c>true</c> if all input has been consumed and no output is pending; otherwise <c>false</c>.
	/// </param>
	internal sealed override void ConvertBlock (
		// input
		byte[] input, int inputIndex, int inputSize,
		// output
		byte[] output, int outputIndex, int outputSize, bool flushRemaining,
		out int bytesConsumed, out int bytesEncoded, out bool fullyConsumed)
	{
		if (0 != inputSize)
		{
			if (null == input)
			{
				throw new ArgumentNullException ("input");
			}
			if (0 > inputIndex || inputIndex >= input.Length)
			{
				throw new ArgumentOutOfRangeException ("inputIndex");
			}
			if (0 > inputSize || inputSize > (input.Length - inputIndex))
			{
				throw new ArgumentOutOfRangeException ("inputSize");
			}
		}
		if (null == output)
		{
			throw new ArgumentNullException ("output");
		}
		if (0 > outputIndex || outputIndex >= output.Length)
		{
			throw new ArgumentOutOfRangeException ("outputIndex");
		}
		// At least one output byte must be free, so every call can make progress.
		if (1 > outputSize || outputSize > (output.Length - outputIndex))
		{
			throw new ArgumentOutOfRangeException ("outputSize");
		}
		
		bytesConsumed = 0;
		bytesEncoded = outputIndex;
		
		int inputEnd,
		    bytesRead;
		byte c;
		
		// Output left over from an earlier call is written first. If it still does not fit, no
		// input is read, so bytesConsumed stays 0.
		if (0 != encodeBufferLevel)
		{
			// dump remaining output buffer first
			
			bytesRead = System.Math.Min (encodeBufferLevel, outputSize);
			Buffer.BlockCopy (encodeBuffer, encodeBufferIndex, output, outputIndex, bytesRead);
			encodeBufferIndex += bytesRead;
			outputIndex += bytesRead; outputSize -= bytesRead;
			encodeBufferLevel -= bytesRead;
			
			if (0 != encodeBufferLevel)
			{
				// insufficient space in output buffer for now
				bytesEncoded = outputIndex - bytesEncoded;
				fullyConsumed = false;
				return;
			}
			
			encodeBufferIndex = 0;
		}
		
		bytesConsumed = inputIndex;
		inputEnd = inputIndex + inputSize;
		
		// Note:
		// From RFC 2045, Section 6.7, section (1), rule #3:
		
		// (3) Quoted-Printable lines must not be longer than 76 characters, not
		//     counting the line break.  Longer lines must be interrupted with soft
		//     line breaks (any line ending in "=").
		
		while (inputIndex != inputEnd || (flushRemaining && (EncoderFlags.None != encoderDirtyFlags || 0 != lineBytesWritten)))
		{
			if (HasFlags (EncoderFlags.HasPendingOutput))
			{
				// soft line break
				if (lineBytesWritten + 1 > SOFT_MAX_LEN)
				{
					// After a soft break lineBytesWritten is 0. Every write path reserves one
					// column for the "=", so reaching 76 here means a width check was skipped.
					throw new MimeException ("QuotedPrintable encoder error.");
				}
				
				encodeBuffer [encodeBufferLevel++] = (byte) '=';
				encodeBuffer [encodeBufferLevel++] = (byte) '\r';
				encodeBuffer [encodeBufferLevel++] = (byte) '\n';
				lineBytesWritten = 0;
				encoderDirtyFlags &= ~EncoderFlags.HasPendingOutput;
			}
			else if (inputIndex != inputEnd && '\n' == input [inputIndex])
			{
				if (HasFlags (EncoderFlags.CarriageReturnSeen))
				{
					// SoftBreak marks whitespace followed by CR. Before a line break it must be
					// written as =XX, because trailing whitespace would be stripped in transport.
					if (HasFlags (EncoderFlags.SoftBreak))
					{
						// whitespace at the end of a line must be encoded
						if (lineBytesWritten + 3 > SOFT_MAX_LEN)
						{
							encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
							// The soft break is taken before the escaped whitespace, so the escape
							// opens the next line. A bare "=" with nothing after it would not be a
							// valid soft break here.
							continue;
						}
						
						encodeBuffer [encodeBufferLevel++] = (byte) '=';
						encodeBuffer [encodeBufferLevel++] = Base16EncodingTable [previousCharacter >> 4];
						encodeBuffer [encodeBufferLevel++] = Base16EncodingTable [previousCharacter & 0xf];
						lineBytesWritten += 3;
						encoderDirtyFlags &= ~EncoderFlags.SoftBreak;
					}
				}
				else
				{
					if (HasFlags (EncoderFlags.PendingWhitespace))
					{
						// The whitespace is written literally because the line continues after it
						// with "=0A=". The extra +1 reserves room for a later soft-break "=".
						if (lineBytesWritten + 1 + 1 > SOFT_MAX_LEN)
						{
							encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
							continue;
						}
						
						encodeBuffer [encodeBufferLevel++] = previousCharacter;
						lineBytesWritten++;
						encoderDirtyFlags &= ~EncoderFlags.PendingWhitespace;
					}
					
					// a bare line feed is encoded and followed by a soft line break
					if (lineBytesWritten + 4 > SOFT_MAX_LEN)
					{
						encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
						continue;
					}
					
					encodeBuffer [encodeBufferLevel++] = (byte) '=';
					encodeBuffer [encodeBufferLevel++] = Base16EncodingTable [0];
					encodeBuffer [encodeBufferLevel++] = Base16EncodingTable [10];
					encodeBuffer [encodeBufferLevel++] = (byte) '=';
					lineBytesWritten += 4;
				}
				
				encodeBuffer [encodeBufferLevel++] = (byte) '\r';
				encodeBuffer [encodeBufferLevel++] = (byte) '\n';
				lineBytesWritten = 0;
				encoderDirtyFlags &= ~EncoderFlags.CarriageReturnSeen;
				++inputIndex;
			}
			else
			{
				if (HasFlags (EncoderFlags.PendingWhitespace))
				{
					// whitespace not followed by a carriage return is written as is
					if (inputIndex == inputEnd || '\r' != input [inputIndex])
					{
						if (lineBytesWritten + 1 + 1 > SOFT_MAX_LEN)
						{
							encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
							continue;
						}
						
						encodeBuffer [encodeBufferLevel++] = previousCharacter;
						lineBytesWritten++;
						encoderDirtyFlags &= ~EncoderFlags.PendingWhitespace;
					}
				}
				else if (HasFlags (EncoderFlags.CarriageReturnSeen))
				{
					// a bare carriage return is encoded
					if (HasFlags (EncoderFlags.SoftBreak))
					{
						// The whitespace held in previousCharacter before a bare CR no longer ends
						// the line, so it is written literally.
						if (lineBytesWritten + 1 + 1 > SOFT_MAX_LEN)
						{
							encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
							continue;
						}
						
						encodeBuffer [encodeBufferLevel++] = previousCharacter;
						lineBytesWritten++;
						encoderDirtyFlags &= ~EncoderFlags.SoftBreak;
					}
					
					// A CR not followed by LF is written as "=0D" (3 columns), with one column
					// kept for a soft break.
					if (lineBytesWritten + 3 + 1 > SOFT_MAX_LEN)
					{
						encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
						continue;
					}
					
					encodeBuffer [encodeBufferLevel++] = (byte) '=';
					encodeBuffer [encodeBufferLevel++] = Base16EncodingTable [0];
					encodeBuffer [encodeBufferLevel++] = Base16EncodingTable [13];
					lineBytesWritten += 3;
					encoderDirtyFlags &= ~EncoderFlags.CarriageReturnSeen;
				}
				
				// At the end of input while flushing, a non-empty line is ended with a soft break,
				// so output never finishes mid-line without "=CRLF".
				if (inputIndex == inputEnd)
				{
					if (0 != lineBytesWritten)
					{
						encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
						continue;
					}
				}
				else
				{
					c = input [inputIndex];
					
					if (isQpSafe (c))
					{
						if (lineBytesWritten + 1 + 1 > SOFT_MAX_LEN)
						{
							encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
							continue;
						}
						
						encodeBuffer [encodeBufferLevel++] = c;
						lineBytesWritten++;
					}
					else if ('\r' == c)
					{
						// The CR is held until the next byte decides between a CRLF line break and
						// a bare CR. Held whitespace moves to SoftBreak, so it is escaped if LF
						// follows.
						encoderDirtyFlags |= EncoderFlags.CarriageReturnSeen;
						
						if (HasFlags (EncoderFlags.PendingWhitespace))
						{
							encoderDirtyFlags |= EncoderFlags.SoftBreak;
							encoderDirtyFlags &= ~EncoderFlags.PendingWhitespace;
						}
					}
					else if (' ' == c || '\t' == c)
					{
						// Whitespace is held, not written, because its treatment depends on
						// whether a line end follows.
						encoderDirtyFlags |= EncoderFlags.PendingWhitespace;
						previousCharacter = c;
					}
					else if (requiresEncoding (c) || isFinalBlock)
					{
						// 3 columns for =XX plus 1 reserved for a later soft-break "=". For
						// example, at column 73, 73+4 > 76, so a soft break is taken first.
						if (lineBytesWritten + 3 + 1 > SOFT_MAX_LEN)
						{
							encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
							continue;
						}
						
						encodeBuffer [encodeBufferLevel++] = (byte) '=';
						encodeBuffer [encodeBufferLevel++] = Base16EncodingTable [c >> 4];
						encodeBuffer [encodeBufferLevel++] = Base16EncodingTable [c & 0xf];
						lineBytesWritten += 3;
					}
					else
					{
						if (lineBytesWritten + 1 + 1 > SOFT_MAX_LEN)
						{
							encoderDirtyFlags |= EncoderFlags.HasPendingOutput;
							continue;
						}
						
						encodeBuffer [encodeBufferLevel++] = c;
						lineBytesWritten++;
					}
					
					++inputIndex;
				}
			}
			
			// move encoded data from the internal buffer to the user specified buffer
			encodeBufferIndex = 0;
			// Each step builds at most 7 bytes in encodeBuffer. Whatever does not fit in output
			// stays there, from encodeBufferIndex on.
			bytesRead = System.Math.Min (encodeBufferLevel, outputSize);
			Buffer.BlockCopy (encodeBuffer, 0, output, outputIndex, bytesRead);
			encodeBufferIndex += bytesRead;
			outputIndex += bytesRead; outputSize -= bytesRead;
			encodeBufferLevel -= bytesRead;
			
			if (0 != encodeBufferLevel)
			{
				break; // insufficient space in output buffer; the rest is kept for the next call
			}
			
			encodeBufferIndex = 0;
		} // while
		
		bytesEncoded = outputIndex - bytesEncoded;
		bytesConsumed = inputIndex - bytesConsumed;
		
		if (inputIndex != inputEnd || 0 != encodeBufferLevel)
		{
			fullyConsumed = false;
		}
		else if (!flushRemaining)
		{
			fullyConsumed = true;
		}
		else
		{
			// When flushing, the call counts as complete only if no CR, whitespace or soft break
			// is still pending.
			fullyConsumed = EncoderFlags.None == encoderDirtyFlags;
		}
	}
	
	protected override void Dispose (bool disposing)
	{
		base.Dispose (disposing);
	}
	
	internal sealed override int GetOutputSize (int length)
	{
		// This is a worst-case estimate: every byte becomes =XX, plus 2 bytes of CRLF per started
		// 76-column line. For example, a length of 10 gives 30 + (106/76)*2 = 32.
		int size = length * 3;
		return size + (size + SOFT_MAX_LEN) / SOFT_MAX_LEN * 2;
	}
	
	static bool requiresEncoding (byte c)
	{
		if (c < 128)
		{
			// Only bit 1 of the ASCII table is checked. Bytes at 128 and above always require
			// encoding.
			return 0 != ((int) AsciiTable [c] & 2);
		}
		
		return true;
	}

	static bool isQpSafe (byte c)
	{
		if (c < 128)
		{
			// A byte is safe only if bits 1 to 3 are all clear. High bytes are never safe.
			return 0 == ((int) AsciiTable [c] & 14);
		}
		
		return false;
	}
	
	bool HasFlags (EncoderFlags flags)
	{
		return flags == (encoderDirtyFlags & flags);
	}
	
	internal sealed override void Reset ()
	{
		// Reset leaves encodeBufferIndex and previousCharacter as they are. Both are overwritten
		// before they are read again.
		encodeBufferLevel = 0;
		lineBytesWritten = 0;
		encoderDirtyFlags = EncoderFlags.None;
	}

	/// <summary>
	/// Gets or sets whether characters outside the safe set are always encoded.
	/// </summary>
	/// <value><c>true</c> if such characters are always encoded; otherwise, <c>false</c>.</value>
	public bool IsFinalBlock {
		get { return isFinalBlock; }
		set { isFinalBlock = value; }
	}
}
