/*
 * Frames password-protected data in a WinZip AES style layout: a random salt, a two-byte password
 * verifier, the data passed through AesCtrTransform, and a ten-byte HMAC-SHA1 code. The
 * constructor writes the salt and verifier, or reads and checks them, and derives the cipher key,
 * MAC key and verifier from the password and salt. An instance is write-only when reader is null
 * and read-only otherwise. Dispose completes the MAC, appending it when encrypting or comparing it
 * with the stored code when decrypting, and then closes the inner stream.
 */
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.Zip;
using System;
using System.IO;
using System.Security.Cryptography;

internal class ZipAesStream : System.IO.Stream
{
    /// <summary>
    /// Number of HMAC-SHA1 bytes kept after the data; SHA-1 produces 20 bytes, and only the first
    /// 10 are stored.
    /// </summary>
    private const int AuthenticationCodeLength = 10;
    private bool disposed;
    /// <summary>
    /// Set only in decrypt mode, and its presence alone decides whether the stream is readable or
    /// writable.
    /// </summary>
    private CtrCipherStream reader;
    private HMACSHA1 hmac;
    private System.IO.Stream inner;
    private AesCtrTransform transform;

    public ZipAesStream(System.IO.Stream innerStream, string password, int strength, bool encrypt)
    {
        if (innerStream == null)
            throw new ArgumentException("innerStream");

        if (encrypt)
        {
            if (!innerStream.CanWrite)
                throw new ArgumentException("The inner stream must be writable.", "innerStream");
        }
        else if (!innerStream.CanRead)
        {
            throw new ArgumentException("The inner stream must be readable.", "innerStream");
        }

        if (password == null)
            throw new ArgumentNullException("password");
        if (password.Length == 0)
            throw new ArgumentException("The password cannot be empty.", "password");
        if (strength != 128 && strength != 192 && strength != 256)
            throw new ArgumentException("The strength must be 128, 192 or 256.", "strength");

        inner = innerStream;
        // The salt is half the key length: strength 128 gives 8 bytes, 192 gives 12 and 256 gives
        // 16.
        byte[] salt = new byte[strength / 16];
        if (encrypt)
        {
            new RNGCryptoServiceProvider().GetBytes(salt);
            innerStream.Write(salt, 0, salt.Length);
        }
        else
        {
            // Read may return fewer bytes than requested, so it loops; a zero return before the
            // salt is full means the data is cut short.
            int total = 0;
            while (total < salt.Length)
            {
                int read = innerStream.Read(salt, total, salt.Length - total);
                if (read == 0)
                    throw new System.IO.IOException("Unexpected end of stream while reading encrypted stream.");
                total += read;
            }
        }

        // The derivation.b calls run in a fixed order: cipher key, then MAC key, then verifier,
        // which for strength 256 is 32, 32 and 2 bytes. Changing the order changes every value, so
        // the keys would no longer match those derived from the same salt on the other side.
        PasswordKeyDerivation derivation = new PasswordKeyDerivation(password, salt);
        int keyLength = strength / 8;
        byte[] key = derivation.b(keyLength);
        byte[] macKey = derivation.b(keyLength);
        byte[] verifier = derivation.b(2);

        if (encrypt)
        {
            // The verifier follows the salt directly, which gives the layout salt, verifier, data,
            // and then the code that Dispose appends.
            innerStream.Write(verifier, 0, verifier.Length);
        }
        else
        {
            byte[] storedVerifier = new byte[2];
            int count = innerStream.Read(storedVerifier, 0, 2);
            if (count == 0)
                throw new System.IO.IOException("Unexpected end of stream while reading encrypted stream.");
            // If the first read returns only one byte, a second read fetches the remaining byte.
            if (count == 1)
                innerStream.Read(storedVerifier, 1, 1);
            // A mismatch rejects the password before any data is decrypted; with only two bytes, a
            // wrong password matches by chance about once in 65536 tries.
            if (verifier[0] != storedVerifier[0] || verifier[1] != storedVerifier[1])
                throw new Valrozo.Documents.Compression.Zip.InvalidDecryptionPasswordException("The provided password does not match the verifier key.");
        }

        transform = new AesCtrTransform(key, 16);
        hmac = new HMACSHA1(macKey);
        if (!encrypt)
        {
            // In decrypt mode the inner stream is wrapped, and reader.a receives the length of the
            // trailing code before any data is read.
            reader = new CtrCipherStream(inner);
            reader.a(AuthenticationCodeLength);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposed)
            return;

        if (disposing)
        {
            if (reader != null)
            {
                // In decrypt mode, the stored code is taken through reader.a into a buffer sized
                // by reader.c(), and the MAC over everything read is finished. Each stored byte
                // must then equal the matching leading byte of the computed hash. A mismatch
                // throws from Dispose, so a reader learns of corrupted data only when closing the
                // stream.
                byte[] stored = new byte[reader.c()];
                reader.a(stored, 0);
                hmac.TransformFinalBlock(new byte[0], 0, 0);
                byte[] computed = hmac.Hash;
                if (computed.Length < stored.Length)
                    throw new StorageException("Unexpected HMACSHA1 authentication value length.");
                for (int k = 0; k < stored.Length; k++)
                {
                    if (computed[k] != stored[k])
                        throw new AuthenticationMismatchException("The calculated authentication value does not match the reported value.");
                }
            }
            else
            {
                // In encrypt mode, an empty final block completes the hash over all written data,
                // and the first ten bytes of that hash are appended.
                hmac.TransformFinalBlock(new byte[0], 0, 0);
                byte[] code = hmac.Hash;
                if (code.Length < AuthenticationCodeLength)
                    throw new StorageException("Unexpected HMACSHA1 authentication value length.");
                inner.Write(code, 0, AuthenticationCodeLength);
            }
            // Explicit disposal always closes the inner stream; the finalizer path only clears
            // references.
            inner.Close();
            transform.Dispose();
        }

        inner = null;
        transform = null;
        hmac = null;
        disposed = true;
    }

    ~ZipAesStream()
    {
        Dispose(false);
    }

    public override void Flush()
    {
        if (reader == null)
        {
            inner.Flush(); return;
        }
        reader.Flush();
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (reader == null)
            throw new System.NotSupportedException("Cannot read from this stream. It is open for writing.");

        int read = reader.Read(buffer, offset, count);
        if (read > 0)
        {
            // The MAC is updated before transform.a on read and after it on write, so in both
            // directions it covers the bytes as they sit in the inner stream.
            hmac.TransformBlock(buffer, offset, read, buffer, offset);
            transform.a(buffer, offset, read);
        }
        return read;
    }

    /// <summary>
    /// Random access is refused here, and Length and Position likewise throw NotSupportedException.
    /// </summary>
    public override long Seek(long offset, System.IO.SeekOrigin origin)
    {
        throw new System.NotSupportedException("Cannot seek in an AesEncryptionStream.");
    }

    public override void SetLength(long value)
    {
        throw new System.NotSupportedException("Cannot set the length of an AesEncryptionStream.");
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        if (reader != null)
            throw new System.NotSupportedException("Cannot write in this stream. It is open for reading.");
        if (buffer == null)
            throw new ArgumentNullException("buffer");
        if (offset < 0)
            throw new IndexOutOfRangeException();
        if (count < 0)
            throw new IndexOutOfRangeException();
        if (count > buffer.Length - offset)
            throw new IndexOutOfRangeException();

        // A zero count skips the transform and MAC updates, but the call still reaches the inner
        // stream.
        if (count > 0)
        {
            transform.a(buffer, offset, count);
            hmac.TransformBlock(buffer, offset, count, buffer, offset);
        }
        inner.Write(buffer, offset, count);
    }

    public override bool CanRead
    {
        get
        {
            return !(reader == null);
        }
    }

    public override bool CanSeek
    {
        get
        {
            return false;
        }
    }

    public override bool CanWrite
    {
        get
        {
            return reader == null;
        }
    }

    public override long Length
    {
        get
        {
            throw new System.NotSupportedException("Cannot return the length of an AesEncryptionStream.");
        }
    }

    public override long Position
    {
        get
        {
            throw new System.NotSupportedException("Cannot return the position of an AesEncryptionStream.");
        }
        set
        {
            throw new System.NotSupportedException("Cannot seek in an AesEncryptionStream.");
        }
    }
}
