/*
 * A MemoryStream shared by several holders: AddRef counts each extra holder, and every Dispose or
 * Close releases one. The real disposal runs when the count reaches -1. The count starts at 0,
 * which stands for the creator's own reference, and the lock keeps each update atomic across
 * threads.
 */
using System.IO;
using System.Threading;

internal class RefCountedMemoryStream : MemoryStream
{
  private object syncRoot = new object();
  private long refCount;

  public RefCountedMemoryStream()
  {
  }

  public RefCountedMemoryStream(byte[] A_0)
    : base(A_0)
  {
  }

  public RefCountedMemoryStream(int A_0)
    : base(A_0)
  {
  }

  public RefCountedMemoryStream(byte[] A_0, bool A_1)
    : base(A_0, A_1)
  {
  }

  public RefCountedMemoryStream(byte[] A_0, int A_1, int A_2)
    : base(A_0, A_1, A_2)
  {
  }

  public RefCountedMemoryStream(byte[] A_0, int A_1, int A_2, bool A_3)
    : base(A_0, A_1, A_2, A_3)
  {
  }

  public RefCountedMemoryStream(byte[] A_0, int A_1, int A_2, bool A_3, bool A_4)
    : base(A_0, A_1, A_2, A_3, A_4)
  {
  }

  public void AddRef()
  {
    object syncRoot = this.syncRoot;
    bool lockTaken = false;
    try
    {
      Monitor.Enter(syncRoot, ref lockTaken);
      ++this.refCount;
    }
    finally
    {
      if (lockTaken)
        Monitor.Exit(syncRoot);
    }
  }

  public void Release()
  {
    object syncRoot = this.syncRoot;
    bool lockTaken = false;
    try
    {
      Monitor.Enter(syncRoot, ref lockTaken);
      --this.refCount;
      // Example: a new stream is at 0 and AddRef takes it to 1. Two Dispose calls then move it to
      // 0 and then to -1, which disposes it. Any further release goes to -2 or lower without
      // disposing again.
      if (this.refCount != -1L)
        return;
      base.Dispose(true);
    }
    finally
    {
      if (lockTaken)
        Monitor.Exit(syncRoot);
    }
  }

  protected override void Dispose(bool disposing)
  {
    this.Release();
  }
}
