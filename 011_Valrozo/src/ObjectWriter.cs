/*
 * Writes records to an output stream through a BinaryWriter, wrapping any stream other than a
 * FileStream or MemoryStream in a buffering adapter of 1048576 bytes. Each write method hands a
 * record the writer, a ByteBuffer shared across writes, the encryptor and the current stream
 * offset. Dispose flushes the writer first.
 */
using System;
using System.Collections;
using System.IO;

internal class ObjectWriter : IDisposable
{
	private const int StreamBufferSize = 1048576;

	private byte[] scratchBuffer;

	/// <summary>
	/// Only when this is set does Dispose cut and dispose the stream; otherwise the caller keeps
	/// ownership of it.
	/// </summary>
	private bool truncateOnDispose;

	private bool disposed;

	private ByteBuffer buffer;

	private Stream stream;

	private BinaryWriter writer;

	/// <summary>
	/// Leaves stream and writer null, so Dispose would fail on an instance made this way.
	/// </summary>
	private ObjectWriter()
	{
		scratchBuffer = new byte[8228];
		buffer = new ByteBuffer(scratchBuffer);
	}

	internal ObjectWriter(Stream output)
		: this(output, false)
	{
	}

	internal ObjectWriter(Stream output, bool truncate)
	{
		scratchBuffer = new byte[8228];
		buffer = new ByteBuffer(scratchBuffer);
		truncateOnDispose = truncate;
		stream = ((!(output is FileStream) && !(output is MemoryStream)) ? new BufferedStreamAdapter(output, 1048576) : output);
		writer = new BinaryWriter(stream);
	}

	internal Stream OutputStream
	{
		get { return stream; }
	}

	internal byte[] ScratchBuffer
	{
		get { return scratchBuffer; }
	}

	public void Dispose()
	{
		if (disposed)
		{
			return;
		}
		disposed = true;
		writer.Flush();
		if (truncateOnDispose)
		{
			// Drops any bytes past the last write left over from earlier, longer content.
			stream.SetLength(stream.Position);
			stream.Dispose();
		}
		stream = null;
		buffer = null;
	}

	internal void WriteItem(RecordBase2 item, IStreamWriter encryptor)
	{
		if (item == null)
		{
			throw new ArgumentNullException(Module.Decode("", 3));
		}
		item.WriteTo(writer, buffer, encryptor, (int)writer.BaseStream.Position);
		if (!item.t())
		{
			item.a1();
			item.r(true);
		}
	}

	internal void WriteList(ItemCollection2 items, IStreamWriter encryptor)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 8));
		}
		// Running offset: starting at 100 with entries returning 20 and 30, the second entry is
		// given 120.
		int position = (int)writer.BaseStream.Position;
		int num = 0;
		for (int count = items.Count; num < count; num++)
		{
			IArchiveWriter entry = items.GetItem(num);
			position += entry.WriteTo(writer, buffer, encryptor, position);
			// The reset runs only for entries that are RecordBase instances.
			if (!entry.a() && entry is RecordBase)
			{
				RecordBase obj = (RecordBase)entry;
				obj.b(new byte[0]);
				((RecordBase2)obj).r(true);
			}
		}
	}

	internal void WriteCollection(ICollection items, IStreamWriter encryptor)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 15));
		}
		int position = (int)writer.BaseStream.Position;
		IEnumerator enumerator = items.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				RecordBase2 record = (RecordBase2)enumerator.Current;
				position += record.WriteTo(writer, buffer, encryptor, position);
				if (!record.t())
				{
					record.b(new byte[0]);
					record.r(true);
				}
			}
		}
		finally
		{
			// Runs even when WriteTo or the cast throws.
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}
}
