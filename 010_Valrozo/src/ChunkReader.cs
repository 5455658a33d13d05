using System;

internal abstract class ChunkReader : IDisposable
{
    protected bool EndReached;
    protected int Depth;

    /// <summary>
    /// Implementations return false when no further chunk is available. The four values are passed
    /// by ref so one call can replace the buffer and move the window.
    /// </summary>
    public abstract bool TryReadChunk(ref char[] buffer, ref int offset, ref int length, ref int total);

    public abstract int CompareChars(int first, int second);

    public abstract void SkipChars(int count);

    protected virtual void Release()
    {
    }

    public virtual void Accept(IPictureCursor cursor)
    {
    }

    /// <summary>
    /// Release runs before finalization is suppressed.
    /// </summary>
    void IDisposable.Dispose()
    {
        this.Release();
        GC.SuppressFinalize(this);
    }

    public bool IsEndReached()
    {
        return EndReached;
    }

    public int CurrentDepth()
    {
        return Depth;
    }
}
