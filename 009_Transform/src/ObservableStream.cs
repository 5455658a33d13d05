/*
 * Wraps another stream and forwards each Stream member to it. It raises Accessing before data,
 * position, length and flush operations so a listener can act first. The wrapped stream sits in
 * one field that BaseStream can replace. The parameterless constructor leaves that field null, so
 * BaseStream must be set before other members are used.
 */
using System;
using System.IO;

internal class ObservableStream : Stream
{
	private Stream baseStream;

	public ChangeEventHandler Accessing;

	/// <summary>
	/// With no handlers attached this does nothing; otherwise each call sends fresh ChangeArgs.
	/// </summary>
	protected virtual void OnAccessing()
	{
		if(Accessing != null)
		{
			Accessing(this, new ChangeArgs());
		}
	}

	public ObservableStream()
		: this(null)
	{
	}

	public ObservableStream(Stream stream)
	{
		baseStream = stream;
	}

	public Stream BaseStream
	{
		get
		{
			return baseStream;
		}
		set
		{
			// The replaced stream is disposed once the new one is stored, so the wrapper owns
			// whatever stream it holds.
			Stream stream = baseStream;
			try
			{
				baseStream = value;
			}
			finally
			{
				if(stream != null)
				{
					((IDisposable)stream).Dispose();
				}
			}
		}
	}

	public override bool CanRead
	{
		get
		{
			return baseStream.CanRead;
		}
	}

	public override bool CanSeek
	{
		get
		{
			return baseStream.CanSeek;
		}
	}

	public override bool CanWrite
	{
		get
		{
			return baseStream.CanWrite;
		}
	}

	public override long Length
	{
		get
		{
			OnAccessing();
			return baseStream.Length;
		}
	}

	public override long Position
	{
		get
		{
			OnAccessing();
			return baseStream.Position;
		}
		set
		{
			OnAccessing();
			baseStream.Position = value;
		}
	}

	public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
	{
		OnAccessing();
		return baseStream.BeginRead(buffer, offset, count, callback, state);
	}

	public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
	{
		OnAccessing();
		return baseStream.BeginWrite(buffer, offset, count, callback, state);
	}

	public override void Close()
	{
		// Closing forwards directly without raising Accessing.
		baseStream.Close();
	}

	public override int EndRead(IAsyncResult asyncResult)
	{
		// EndRead and EndWrite do not raise Accessing, since the matching Begin call already did.
		var result = baseStream.EndRead(asyncResult);
		return result;
	}

	public override void EndWrite(IAsyncResult asyncResult)
	{
		baseStream.EndWrite(asyncResult);
	}

	public override void Flush()
	{
		OnAccessing();
		baseStream.Flush();
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		// The event fires before the read, so a handler sees the position before these bytes are
		// consumed.
		OnAccessing();
		var result = baseStream.Read(buffer, offset, count);
		return result;
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		OnAccessing();
		var result = baseStream.Seek(offset, origin);
		return result;
	}

	public override void SetLength(long value)
	{
		OnAccessing();
		baseStream.SetLength(value);
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		OnAccessing();
		baseStream.Write(buffer, offset, count);
	}
}
