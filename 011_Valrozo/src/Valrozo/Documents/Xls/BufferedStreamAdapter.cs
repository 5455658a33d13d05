/*
 * Wraps another stream with one shared byte buffer that holds either read-ahead data or pending
 * writes, never both in use at once. streamPosition is the inner-stream offset where the buffer
 * begins, so the logical Position is that offset plus readPosition or writePosition. Every
 * operation that switches direction first drains the buffer: FlushWrite pushes pending bytes out,
 * and FlushRead moves the inner stream back over unread bytes. Reads or writes at least as large
 * as the buffer skip it and go straight to the inner stream. The buffer array is only allocated on
 * the first buffered read or write.
 */
using System;
using System.IO;

namespace Valrozo.Documents.Xls
{
	internal class BufferedStreamAdapter : Stream
	{
		private byte[] buffer;
		private int bufferSize;
		private int readLength;
		private int readPosition;
		private Stream stream;
		private long streamPosition;
		private int writePosition;

		public override bool CanRead
		{
			get
			{
				return stream.CanRead;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return stream.CanSeek;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return stream.CanWrite;
			}
		}

		public override long Length
		{
			get
			{
				// Pending writes are pushed first so that the inner length includes them.
				if (writePosition > 0)
					this.FlushWrite();
				return stream.Length;
			}
		}

		public override long Position
		{
			get
			{
				return streamPosition + (long)readPosition + (long)writePosition;
			}
			set
			{
				if (writePosition > 0)
					this.FlushWrite();
				// A target inside the current read window only moves readPosition; for example,
				// streamPosition 1000 with readLength 4096 and a target of 2000 gives readPosition
				// 1000 with no inner seek.
				if (value >= streamPosition && streamPosition + (long)readLength > value)
				{
					readPosition = (int)(value - streamPosition);
				}
				else
				{
					readPosition = 0;
					readLength = 0;
					streamPosition = stream.Seek(value, SeekOrigin.Begin);
				}
			}
		}

		private BufferedStreamAdapter()
		{
		}

		internal BufferedStreamAdapter(Stream stream) : this(stream, 4096)
		{
		}

		internal BufferedStreamAdapter(Stream stream, int bufferSize)
		{
			this.stream = stream;
			this.bufferSize = bufferSize;
		}

		public override void Close()
		{
			if (stream != null)
			{
				this.Flush();
				stream.Close();
			}
			stream = (Stream)null;
			buffer = (byte[])null;
		}

		/// <summary>
		/// Only one branch runs: pending writes win, otherwise unread read-ahead is dropped, and
		/// only when the inner stream can seek back over it.
		/// </summary>
		public override void Flush()
		{
			if (writePosition > 0)
			{
				this.FlushWrite();
				return;
			}
			if (readPosition >= readLength)
				return;
			if (stream.CanSeek)
				this.FlushRead();
		}

		/// <summary>
		/// readPosition - readLength is zero or negative, so this moves the inner stream back to
		/// the logical position; for example, readLength 4096 with readPosition 100 seeks by -3996.
		/// </summary>
		private void FlushRead()
		{
			if (readPosition - readLength != 0)
				stream.Seek((long)(readPosition - readLength), SeekOrigin.Current);
			readPosition = 0;
			readLength = 0;
		}

		private void FlushWrite()
		{
			stream.Write(buffer, 0, writePosition);
			writePosition = 0;
			streamPosition = stream.Position;
			stream.Flush();
		}

		/// <summary>
		/// The result can be shorter than count when the inner stream returns fewer bytes; 0 means
		/// end of stream.
		/// </summary>
		public override int Read(byte[] array, int offset, int count)
		{
			int available = readLength - readPosition;
			if (available == 0)
			{
				if (writePosition > 0)
					this.FlushWrite();
				if (count >= bufferSize)
				{
					available = stream.Read(array, offset, count);
					streamPosition = stream.Position;
					readPosition = 0;
					readLength = 0;
					return available;
				}
				if (buffer == null)
					buffer = new byte[bufferSize];
				// streamPosition is moved to the start of the new buffer, but it is restored at
				// end of stream so Position does not drift.
				long previousPosition = streamPosition;
				streamPosition = stream.Position;
				available = stream.Read(buffer, 0, bufferSize);
				if (available == 0)
				{
					streamPosition = previousPosition;
					return 0;
				}
				readPosition = 0;
				readLength = available;
			}
			if (available > count)
				available = count;
			Buffer.BlockCopy(buffer, readPosition, array, offset, available);
			readPosition += available;
			// The rest comes straight from the inner stream, and the buffer is emptied because the
			// inner position is now past its contents.
			if (available < count)
			{
				int read = stream.Read(array, offset + available, count - available);
				available += read;
				streamPosition = stream.Position;
				readPosition = 0;
				readLength = 0;
			}
			return available;
		}

		public override int ReadByte()
		{
			if (readPosition == readLength)
			{
				if (writePosition > 0)
					this.FlushWrite();
				if (buffer == null)
					buffer = new byte[bufferSize];
				streamPosition = stream.Position;
				readLength = stream.Read(buffer, 0, bufferSize);
				readPosition = 0;
				if (readLength == 0)
					return -1;
			}
			return (int)buffer[readPosition++];
		}

		/// <summary>
		/// The inner stream runs ahead of the logical position by the unread count, so a
		/// Current-relative offset is reduced by that amount first.
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin)
		{
			if (writePosition > 0)
				this.FlushWrite();
			else if (origin == SeekOrigin.Current)
				offset -= (long)(readLength - readPosition);
			// oldPosition is the logical position before the seek.
			long oldPosition = stream.Position + (long)(readPosition - readLength);
			long newPosition = stream.Seek(offset, origin);
			if (readLength > 0)
			{
				if (oldPosition == newPosition)
				{
					if (readPosition > 0)
					{
						Buffer.BlockCopy(buffer, readPosition, buffer, 0, readLength - readPosition);
						readLength -= readPosition;
						readPosition = 0;
					}
					// The inner stream is moved past the kept bytes again so it stays at the end
					// of the buffered data.
					if (readLength > 0)
						stream.Seek((long)readLength, SeekOrigin.Current);
				}
				else if (oldPosition - readPosition < newPosition && newPosition < oldPosition + readLength - readPosition)
				{
					int shift = (int)(newPosition - oldPosition);
					Buffer.BlockCopy(buffer, readPosition + shift, buffer, 0, readLength - (readPosition + shift));
					readLength -= readPosition + shift;
					readPosition = 0;
					if (readLength > 0)
						stream.Seek((long)readLength, SeekOrigin.Current);
				}
				else
				{
					readPosition = 0;
					readLength = 0;
				}
			}
			streamPosition = newPosition;
			return newPosition;
		}

		public override void SetLength(long value)
		{
			if (writePosition > 0)
				this.FlushWrite();
			else if (readPosition < readLength)
				this.FlushRead();
			stream.SetLength(value);
		}

		public override void Write(byte[] array, int offset, int count)
		{
			if (writePosition == 0 && readPosition < readLength)
				this.FlushRead();
			if (writePosition > 0)
			{
				// space is the room left in the buffer. For example, with bufferSize 4096,
				// writePosition 4000 and count 200, 96 bytes fill the buffer, the buffer is
				// written out, and 104 bytes are buffered.
				int space = bufferSize - writePosition;
				if (space > 0)
				{
					if (space > count)
						space = count;
					Buffer.BlockCopy(array, offset, buffer, writePosition, space);
					writePosition += space;
					if (count == space)
						return;
					offset += space;
					count -= space;
				}
				stream.Write(buffer, 0, writePosition);
				streamPosition = stream.Position;
				writePosition = 0;
			}
			if (count >= bufferSize)
			{
				stream.Write(array, offset, count);
				streamPosition = stream.Position;
				return;
			}
			if (count == 0)
				return;
			if (buffer == null)
				buffer = new byte[bufferSize];
			// writePosition is always zero here, so the data goes at the start of the buffer.
			Buffer.BlockCopy(array, offset, buffer, 0, count);
			writePosition += count;
		}

		public override void WriteByte(byte value)
		{
			if (writePosition == 0)
			{
				if (readPosition < readLength)
					this.FlushRead();
				if (buffer == null)
					buffer = new byte[bufferSize];
			}
			// A full buffer is written out before the new byte is stored.
			if (writePosition == bufferSize)
				this.FlushWrite();
			buffer[writePosition++] = value;
		}

		/// <summary>
		/// The wrapped stream is returned as is, so bytes still buffered by this adapter have not
		/// reached it.
		/// </summary>
		public Stream GetInnerStream()
		{
			return stream;
		}
	}
}
