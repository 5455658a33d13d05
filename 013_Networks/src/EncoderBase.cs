using System;

/// <summary>
/// Base of the streaming byte decoders: Decode turns input bytes into output bytes across calls,
/// Reset starts over. Holds the lookup tables they share.
/// </summary>
internal abstract class EncoderBase : IDisposable
{
    internal static readonly Tables lg = new Tables();

    internal abstract void Decode(byte[] bufferIn, int offsetIn, int sizeIn, byte[] bufferOut, int offsetOut, int sizeOut, bool flush, out int sizeInUsed, out int sizeOutUsed, out bool completed);

    internal abstract void Reset();

    /// <summary>
    /// True for space, tab, CR and LF.
    /// </summary>
    internal static bool a(byte value)
    {
        return value == ' ' || value == '\t' || value == '\r' || value == '\n';
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// b: base64 value of each character from 32 on (64 or more: not base64); c: value of each
    /// hex digit (255: not a hex digit); d: character classes of ASCII, bit 64 marks the token
    /// characters of RFC 2047 (no space, control or especial).
    /// </summary>
    internal sealed class Tables
    {
        internal readonly byte[] b = new byte[96];
        internal readonly byte[] c = new byte[256];
        internal readonly byte[] d = new byte[128];

        internal Tables()
        {
            const string base64 = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            for (int i = 0; i < this.b.Length; i++)
                this.b[i] = 255;
            for (int i = 0; i < base64.Length; i++)
                this.b[base64[i] - 32] = (byte)i;
            for (int i = 0; i < this.c.Length; i++)
                this.c[i] = 255;
            for (int i = 0; i < 10; i++)
                this.c['0' + i] = (byte)i;
            for (int i = 0; i < 6; i++)
            {
                this.c['A' + i] = (byte)(10 + i);
                this.c['a' + i] = (byte)(10 + i);
            }
            const string especials = "()<>@,;:\\\"/[]?.=";
            for (int i = 33; i < 127; i++)
            {
                if (especials.IndexOf((char)i) < 0)
                    this.d[i] |= 64;
            }
        }
    }
}
