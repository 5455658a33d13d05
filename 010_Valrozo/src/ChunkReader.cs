/*
 * Abstract base for chunk readers: subclasses supply ReadChunk, ReplaceTail and Advance and set
 * the IsFinished and MaxLength fields that the accessors return. Disposing through IDisposable
 * runs the overridable Release hook and suppresses finalization.
 */
using System;

internal abstract class ChunkReader : IDisposable
{
    protected bool IsFinished;
    protected int MaxLength;

    public abstract bool ReadChunk(ref char[] buffer, ref int offset, ref int length, ref int total);

    public abstract int ReplaceTail(int first, int second);

    public abstract void Advance(int count);

    protected virtual void Release()
    {
    }

    public virtual void Visit(IAutoFlushable cursor)
    {
    }

    void IDisposable.Dispose()
    {
        this.Release();
        GC.SuppressFinalize(this);
    }

    public bool IsEndReached()
    {
        return IsFinished;
    }

    public int CurrentDepth()
    {
        return MaxLength;
    }
}
