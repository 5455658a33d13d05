using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

// Little-endian fields and length-prefixed strings of the encryption streams ([MS-OFFCRYPTO] 2.1.2,
// 2.3.2), the standard-encryption key derivation (2.3.4.7) and block-wise ciphering.
internal static class StreamIO
{
    internal delegate void BlockCallback(byte[] input, byte[] output);

    // Reads a 32-bit little-endian integer through the 4-byte buffer.
    internal static int Read(Stream stream, byte[] buffer)
    {
        if (stream.Read(buffer, 0, 4) != 4)
        {
            throw new EndOfStreamException();
        }
        return BitConverter.ToInt32(buffer, 0);
    }

    internal static int a(Stream stream, byte[] buffer)
    {
        return Read(stream, buffer);
    }

    internal static void Write(Stream stream, int value)
    {
        stream.Write(BitConverter.GetBytes(value), 0, 4);
    }

    internal static void a(Stream stream, int value)
    {
        Write(stream, value);
    }

    // A null-terminated UTF-16 string (the CSP name of an encryption header).
    internal static string a(Stream stream)
    {
        StringBuilder text = new StringBuilder();
        int low;
        while ((low = stream.ReadByte()) >= 0)
        {
            int high = stream.ReadByte();
            if (high < 0)
            {
                break;
            }
            char c = (char)(low | high << 8);
            if (c == '\0')
            {
                break;
            }
            text.Append(c);
        }
        return text.ToString();
    }

    internal static void a(Stream stream, string value)
    {
        byte[] bytes = Encoding.Unicode.GetBytes(value + "\0");
        stream.Write(bytes, 0, bytes.Length);
    }

    // A UTF-16 string after its byte count, padded to a multiple of 4 bytes.
    internal static void b(Stream stream, string value)
    {
        byte[] bytes = Encoding.Unicode.GetBytes(value);
        Write(stream, bytes.Length);
        stream.Write(bytes, 0, bytes.Length);
        stream.Write(new byte[4], 0, (4 - bytes.Length % 4) % 4);
    }

    internal static byte[] a(byte[] first, byte[] second)
    {
        byte[] result = new byte[first.Length + second.Length];
        first.CopyTo(result, 0);
        second.CopyTo(result, first.Length);
        return result;
    }

    // Runs the callback over each block of the data; the last block is padded with zeros.
    internal static byte[] a(byte[] data, BlockCallback callback, int blockSize)
    {
        int length = (data.Length + blockSize - 1) / blockSize * blockSize;
        byte[] result = new byte[length];
        byte[] input = new byte[blockSize];
        byte[] output = new byte[blockSize];
        for (int offset = 0; offset < length; offset += blockSize)
        {
            Array.Clear(input, 0, blockSize);
            Array.Copy(data, offset, input, 0, Math.Min(blockSize, data.Length - offset));
            callback(input, output);
            Array.Copy(output, 0, result, offset, blockSize);
        }
        return result;
    }

    // The key of standard encryption: SHA-1 of salt and password, hashed 50,000 times with the
    // iterator, then with block 0, and widened through the 0x36/0x5C buffers to the key size.
    internal static byte[] a(string password, byte[] salt, int keySize)
    {
        using (SHA1 sha1 = new SHA1CryptoServiceProvider())
        {
            byte[] hash = sha1.ComputeHash(a(salt, Encoding.Unicode.GetBytes(password)));
            for (int iterator = 0; iterator < 50000; iterator++)
            {
                hash = sha1.ComputeHash(a(BitConverter.GetBytes(iterator), hash));
            }
            hash = sha1.ComputeHash(a(hash, BitConverter.GetBytes(0)));
            byte[] inner = new byte[64];
            byte[] outer = new byte[64];
            for (int index = 0; index < 64; index++)
            {
                inner[index] = (byte)(0x36 ^ (index < hash.Length ? hash[index] : 0));
                outer[index] = (byte)(0x5C ^ (index < hash.Length ? hash[index] : 0));
            }
            byte[] derived = a(sha1.ComputeHash(inner), sha1.ComputeHash(outer));
            byte[] key = new byte[keySize];
            Array.Copy(derived, key, keySize);
            return key;
        }
    }
}
