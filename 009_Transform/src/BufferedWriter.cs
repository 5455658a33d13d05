/*
 * Abstract text writer that turns char, code-point, string and substring writes into one abstract
 * Write call, with an optional encoding fallback. Single chars and substrings are copied into a
 * shared char buffer first. The class also serves as an ITextSink: SetContext stores a fallback
 * that Advance and AppendChars then pass on. Disposing it calls the overridable Release hook.
 */
using System;
internal abstract class BufferedWriter : ITextSink, System.IDisposable {

public abstract void HasMore();

public abstract void Write(char[] chars, int offset, int count, IEncodingFallback fallback);

public abstract bool IsOpen {
get;
}

protected virtual void Release() {
}

void ITextSink.Advance(int codePoint) {
        this.WriteCodePoint(codePoint, context);
    }

void ITextSink.AppendChars(char[] chars, int offset, int count) {
        this.Write(chars, offset, count, context);
    }

/// <summary>
/// Returns the same instance, so the fallback can be set and the sink used in one expression. The
/// stored fallback stays in effect until the next call.
/// </summary>
public ITextSink SetContext(IEncodingFallback fallback) {
        context = fallback;
        return this;
    }

void System.IDisposable.Dispose() {
        this.Release();
        System.GC.SuppressFinalize((object)this);
    }

public void WriteChar(char ch) {
        this.WriteChar(ch, (IEncodingFallback)null);
    }

public void WriteCodePoint(int codePoint) {
        this.WriteCodePoint(codePoint, (IEncodingFallback)null);
    }

public virtual void WriteString(string text) {
        this.WriteSubstring(text, 0, text.Length, (IEncodingFallback)null);
    }

public void WriteChar(char ch, IEncodingFallback fallback) {
        // Overwrites slot 0 of the shared buffer that code-point and substring writes also use.
        buffer[0] = ch;
        this.Write(buffer, 0, 1, fallback);
    }

public void WriteCodePoint(int codePoint, IEncodingFallback fallback) {
        // Example: 0x1F600 is above 65535, so it is written as a surrogate pair with count 2,
        // while 0x41 is written as one char with count 1.
        if (codePoint > 65535) {
            buffer[0] = CharClass.HighSurrogate(codePoint);
            buffer[1] = CharClass.LowSurrogate(codePoint);
        } else {
            buffer[0] = (char)codePoint;
        }
        this.Write(buffer, 0, codePoint > 65535 ? 2 : 1, fallback);
    }

public void WriteString(string text, IEncodingFallback fallback) {
        this.WriteSubstring(text, 0, text.Length, fallback);
    }

public void WriteChars(char[] chars, int offset, int count) {
        this.Write(chars, offset, count, (IEncodingFallback)null);
    }

public void WriteSubstring(string text, int start, int length) {
        this.WriteSubstring(text, start, length, (IEncodingFallback)null);
    }

public void WriteSubstring(string text, int start, int length, IEncodingFallback fallback) {
        // When the buffer is too short it is replaced with one twice the needed length, and the
        // larger buffer is kept. For example, a length of 200 against 128 slots gives 400.
        if (buffer.Length < length) {
            buffer = new char[length * 2];
        }
        text.CopyTo(start, buffer, 0, length);
        this.Write(buffer, 0, length, fallback);
    }

/// <summary>
/// This explicit interface member always returns false and does not call the protected Release.
/// </summary>
bool ITextSink.Release() {
        {
            return false;
        }
    }

protected char[] buffer = new char[128];

protected const int BufferSize = 128;

protected const int ShortLength = 20;

protected const int LongLength = 108;

private IEncodingFallback context;

}
