using System.IO;

/// <summary>
/// Read-only stream over a string that holds one byte per character, such as a message read from
/// the server.
/// </summary>
internal class StringBackedStream : MemoryStream
{
    internal StringBackedStream(ref string text)
        : base(ToBytes(text), false)
    {
    }

    private static byte[] ToBytes(string text)
    {
        if (text == null)
            return new byte[0];
        byte[] bytes = new byte[text.Length];
        for (int i = 0; i < text.Length; i++)
            bytes[i] = (byte)text[i];
        return bytes;
    }
}
