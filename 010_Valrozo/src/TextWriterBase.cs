using System;
using System.Collections.Generic;

internal abstract class TextWriterBase : ITextOutput, IDisposable
{
    protected const int BufferSize = 128;        // Buffer size for writes

    protected const int MaxSize = 108, ReserveSize = 20;
    protected char[] Buffer = new char[128];
    private CharSource context = null;

    public abstract bool HasMore();
    public abstract void Reset();

    /// <summary>
    /// Explicit interface writes pass the context set by SetContext, while the public write methods
    /// pass null.
    /// </summary>
    void ITextOutput.c(int A_0)
    {
        EncodeCodePoint(A_0, context);
    }

    void ITextOutput.c(char[] A_0, int A_1, int A_2)
    {
        WriteBuffer(A_0, A_1, A_2, context);
    }

    /// <summary>
    /// Returns this so the call can be chained; the context stays until replaced.
    /// </summary>
    public ITextOutput SetContext(CharSource A_0)
    {
        context = A_0;

        return this;
    }

    public void WriteChar(char A_0)
    {
        WriteCharInContext(A_0, null);
    }

    public void WriteCodePoint(int A_0)
    {
        EncodeCodePoint(A_0, null);
    }

    public virtual void WriteString(string A_0)
    {
        WriteSubstringInContext(A_0, 0, A_0.Length, null);
    }

    void IDisposable.Dispose()
    {
        DisposeResources();

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Write character data to the output.
    /// </summary>
    public abstract void WriteBuffer(char[] A_0, int A_1, int A_2, CharSource A_3);

    /// <summary>
    /// Write a single character to the output.
    /// </summary>
    public void WriteCharInContext(char A_0, CharSource A_1)
    {
        // Only the first slot of the shared buffer is overwritten, so WriteBuffer must finish with
        // the data before the next write reuses it.
        Buffer[0] = A_0;

        WriteBuffer(Buffer, 0, 1, A_1);
    }

    /// <summary>
    /// Write a code point to the output. Code points above 0xFFFF are written
    /// as a surrogate pair.
    /// </summary>
    public void EncodeCodePoint(int A_0, CharSource A_1)
    {
        // Values above 0xFFFF cannot fit in one char, so two chars are written in order; smaller
        // values are cast directly, so the caller must pass a value no greater than 0x10FFFF.
        if (A_0 > 65535)
        {
            Buffer[0] = CharFolding.w(A_0);
            Buffer[1] = CharFolding.u(A_0);
            WriteBuffer(Buffer, 0, 2, A_1);
        }
        else
        {
            Buffer[0] = (char)A_0;
            WriteBuffer(Buffer, 0, 1, A_1);
        }
    }

    /// <summary>
    /// Write string data to the output.
    /// </summary>
    public void WriteStringInContext(string A_0, CharSource A_1)
    {
        WriteSubstringInContext(A_0, 0, A_0.Length, A_1);
    }

    /// <summary>
    /// Write character data to the output.
    /// </summary>
    public void WriteCharArray(char[] A_0, int A_1, int A_2)
    {
        WriteBuffer(A_0, A_1, A_2, null);
    }

    /// <summary>
    /// Write string data to the output.
    /// </summary>
    public void WriteSubstring(string A_0, int A_1, int A_2)
    {
        WriteSubstringInContext(A_0, A_1, A_2, null);
    }

    /// <summary>
    /// Write string data to the output.
    /// </summary>
    public void WriteSubstringInContext(string A_0, int A_1, int A_2, CharSource A_3)
    {
        // Buffer is shared by every write method, so a substring longer than it replaces it with
        // one twice its length; the larger array is kept for later calls. Callers must pass a
        // range inside the string, since CopyTo throws otherwise.
        if (Buffer.Length < A_2)
            Buffer = new char[A_2 * 2];

        // Copy substring into character buffer and call Write
        A_0.CopyTo(A_1, Buffer, 0, A_2);
        WriteBuffer(Buffer, 0, A_2, A_3);
    }

    /// <summary>
    /// Always reports false for this interface query.
    /// </summary>
    bool ITextOutput.c()
    {
        return false;
    }

    /// <summary>
    /// Called when subclass should release any acquired resources.
    /// </summary>
    protected virtual void DisposeResources()
    {
    }
}
