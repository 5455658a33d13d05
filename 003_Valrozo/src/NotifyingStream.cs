/*
 * Wraps an inner stream and forwards each Stream member to it, invoking the Accessed callback
 * first for length, position, seek, read, write, flush, set-length and begin-async calls.
 * Capability checks, Close and the End calls forward without notifying. The inner stream comes
 * from the constructor or SetInner, and until one is set every forwarding member throws.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;

internal class NotifyingStream : Stream
{
  private Stream inner;
  /// <summary>
  /// A plain delegate field, not an event, so any holder can overwrite or invoke it directly.
  /// </summary>
  public AccessedEventHandler Accessed;

  protected virtual void OnAccessed()
  {
    if (this.Accessed == null)
      return;
    this.Accessed((object) this, new StreamAccessedEventArgs());
  }

  /// <summary>
  /// Leaves the inner stream null, so SetInner must be called before the stream is used.
  /// </summary>
  public NotifyingStream()
  {
  }

  public NotifyingStream(Stream A_0)
  {
    this.inner = A_0;
  }

  public Stream GetInner()
  {
    return this.inner;
  }

  /// <summary>
  /// Takes ownership: the previous inner stream is disposed after the swap, so passing the current
  /// inner stream again disposes the one left installed.
  /// </summary>
  public void SetInner(Stream A_0)
  {
    Stream previous = this.inner;
    try
    {
      this.inner = A_0;
    }
    finally
    {
      if (previous != null)
        previous.Dispose();
    }
  }

  public override bool CanRead
  {
    get
    {
      return this.inner.CanRead;
    }
  }

  public override bool CanSeek
  {
    get
    {
      return this.inner.CanSeek;
    }
  }

  public override bool CanWrite
  {
    get
    {
      return this.inner.CanWrite;
    }
  }

  public override long Length
  {
    get
    {
      this.OnAccessed();
      return this.inner.Length;
    }
  }

  public override long Position
  {
    get
    {
      this.OnAccessed();
      return this.inner.Position;
    }
    set
    {
      this.OnAccessed();
      this.inner.Position = value;
    }
  }

  public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
  {
    this.OnAccessed();
    return this.inner.BeginRead(buffer, offset, count, callback, state);
  }

  public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
  {
    this.OnAccessed();
    return this.inner.BeginWrite(buffer, offset, count, callback, state);
  }

  /// <summary>
  /// Stream.Dispose calls Close, so disposing the wrapper closes the inner stream.
  /// </summary>
  public override void Close()
  {
    this.inner.Close();
  }

  /// <summary>
  /// No notification here, because the matching Begin call already raised one.
  /// </summary>
  public override int EndRead(IAsyncResult asyncResult)
  {
    int num = this.inner.EndRead(asyncResult);
    return num;
  }

  public override void EndWrite(IAsyncResult asyncResult)
  {
    this.inner.EndWrite(asyncResult);
  }

  public override void Flush()
  {
    this.OnAccessed();
    this.inner.Flush();
  }

  public override int Read(byte[] buffer, int offset, int count)
  {
    this.OnAccessed();
    int num = this.inner.Read(buffer, offset, count);
    return num;
  }

  public override long Seek(long offset, SeekOrigin origin)
  {
    this.OnAccessed();
    long num = this.inner.Seek(offset, origin);
    return num;
  }

  public override void SetLength(long value)
  {
    this.OnAccessed();
    this.inner.SetLength(value);
  }

  public override void Write(byte[] buffer, int offset, int count)
  {
    this.OnAccessed();
    this.inner.Write(buffer, offset, count);
  }
}
