/*
 * A MemoryStream whose Dispose does nothing, so using blocks, Close and Dispose leave its buffer
 * readable and writable. ForceDispose is the only way to run MemoryStream's own disposal.
 */
using System.IO;
using Microsoft.Win32.SafeHandles;

internal class PersistentMemoryStream : MemoryStream
{
  public PersistentMemoryStream()
  {
  }

  public PersistentMemoryStream(byte[] A_0)
    : base(A_0)
  {
  }

  public PersistentMemoryStream(int A_0)
    : base(A_0)
  {
  }

  public PersistentMemoryStream(byte[] A_0, bool A_1)
    : base(A_0, A_1)
  {
  }

  public PersistentMemoryStream(byte[] A_0, int A_1, int A_2)
    : base(A_0, A_1, A_2)
  {
  }

  public PersistentMemoryStream(byte[] A_0, int A_1, int A_2, bool A_3)
    : base(A_0, A_1, A_2, A_3)
  {
  }

  public PersistentMemoryStream(byte[] A_0, int A_1, int A_2, bool A_3, bool A_4)
    : base(A_0, A_1, A_2, A_3, A_4)
  {
  }

  protected override void Dispose(bool disposing)
  {
  }

  /// <summary>
  /// Calls the base implementation directly, going around the empty override.
  /// </summary>
  public void ForceDispose()
  {
    base.Dispose(true);
  }
}
