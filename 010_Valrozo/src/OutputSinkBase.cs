/*
 * Abstract base for output sinks: subclasses implement the writing and flag methods, and the base
 * keeps shared state (flags, title, subject, metadata, stream) behind read-only queries.
 */
using System;
using System.IO;

internal abstract class OutputSinkBase : IDisposable
{
    protected bool Active;
    protected string Title;
    protected DocumentFormat Metadata;

    protected string Subject;

    protected bool Buffered, IsFinished;

    protected Stream Output;

    /// <summary>
    /// Explicit Dispose calls Dispose2(true), which is empty here, so subclasses release resources
    /// by overriding Dispose2.
    /// </summary>
    void IDisposable.Dispose()
    {
        Dispose2(true);
        GC.SuppressFinalize(this);
    }

    public abstract void Configure(EncodingStreamWriter A_0);

    public abstract void WriteEntry(bool A_0, WrappingTextWriter A_1);

    public abstract void SetFlags(bool A_0, bool A_1);

    public abstract void WriteIndex(int A_0);

    public abstract void WriteOffset(int A_0);

    public virtual void Reset()
    {
        // Reset clears only Active and Buffered, while Title, Subject, Metadata, IsFinished and
        // Output keep their values.
        Active = false;
        Buffered = false;
    }

    protected virtual void Dispose2(bool A_0)
    {
    }

    public bool HasTitle()
    {
        // Tests only for null, as HasSubject does.
        return Title != null;
    }

    public bool HasSubject()
    {
        return Subject != null;
    }

    public bool IsActive()
    {
        return Active;
    }

    public DocumentFormat CurrentMetadata()
    {
        return Metadata;
    }

    public bool IsBuffered()
    {
        return Buffered;
    }
}
