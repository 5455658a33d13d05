using System;
using System.IO;

internal class EncryptedArchiveWriter
{
    private const int AesAlgorithmId = 26126;
    private const string ProviderName = "Microsoft Enhanced RSA and AES Cryptographic Provider (Prototype)";
    private const int HeaderSize = 36;
    private const int ProviderType = 24;
    private const int VersionInfo = 131075;
    private const int BlockSize = 16;
    private const int HashAlgorithmId = 32772;

    /// <summary>
    /// Fills a new array from the platform cryptographic random generator. A zero or negative count
    /// throws before anything is allocated.
    /// </summary>
    private byte[] GenerateRandomBytes(int count)
    {
        byte[] numArray = null;
        if (count <= 0)
            throw new ArgumentOutOfRangeException(Module.Decode("8E240A4F-5042-479b-AF37-9A2E32D3E59A", 17));
        numArray = new byte[count];
        using (System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create())
        {
            random.GetBytes(numArray);
        }
        return numArray;
    }

    /// <summary>
    /// Hands the data to StreamIO.a with the cipher's a method as the per-block callback and the
    /// key length as the third argument. Used only for the password verifier and its padded hash.
    /// </summary>
    private byte[] Encrypt(byte[] data, byte[] key)
    {
        return StreamIO.a(data, new StreamIO.BlockCallback(new AesCipher(AesCipher.ChainingMode.a, key).a), key.Length);
    }

    /// <summary>
    /// The call order matters. WriteEncryptionInfo runs first because it derives and returns the
    /// key that encrypts the content. The spaces subtree is written next, and the content stream
    /// last. An empty password is rejected the same way as a null one.
    /// </summary>
    public void WriteEncryptedArchive(Stream source, string password, IResourceTree storage)
    {
        if (source == null)
            throw new ArgumentNullException(Module.Decode("0DBBFFC8-5E58-42ec-9D44-0805E16A8061", 10));
        if (password == null || password.Length == 0)
            throw new ArgumentOutOfRangeException(Module.Decode("50FCF01A-8C66-4897-B056-B604B957F567", 10));
        byte[] numArray1 = this.WriteEncryptionInfo(storage, password);
        this.WriteSpaces(storage);
        ArchiveStream output = storage.d(Module.Decode("", 10));
        try
        {
            // The content stream begins with the source length as eight bytes from BitConverter,
            // in machine byte order. A reader can use it to tell how many decrypted bytes are
            // meaningful. Reading Length needs a stream that supports it.
            byte[] numArray2 = System.BitConverter.GetBytes(source.Length);
            output.Write(numArray2, 0, 8);
            this.EncryptStream(source, numArray1, (Stream)output);
        }
        finally
        {
            if (output != null)
                ((IDisposable)output).Dispose();
        }
    }

    /// <summary>
    /// Reads the source in chunks of up to BlockSize bytes and writes one 16-byte cipher output per
    /// chunk, so the output is a whole number of blocks. The loop ends only when Read returns 0.
    /// One cipher object, built once with the key, handles every block.
    /// </summary>
    private void EncryptStream(Stream source, byte[] key, Stream destination)
    {
        AesCipher cipher = new AesCipher(AesCipher.ChainingMode.a, key);
        byte[] rgbIv = new byte[EncryptedArchiveWriter.BlockSize];
        byte[] rgbIn = new byte[EncryptedArchiveWriter.BlockSize];
        while (true)
        {
            if (source.Read(rgbIv, 0, EncryptedArchiveWriter.BlockSize) > 0)
            {
                cipher.a(rgbIv, rgbIn);
                destination.Write(rgbIn, 0, EncryptedArchiveWriter.BlockSize);
            }
            else
                break;
        }
    }

    /// <summary>
    /// Creates a single child storage and writes four parts into it in a fixed sequence. The
    /// finally disposes the child even if one of the parts throws.
    /// </summary>
    private void WriteSpaces(IResourceTree root)
    {
        if (root == null)
            throw new ArgumentNullException(Module.Decode("3D9D1C03-75FF-4498-B711-446BA27FEF95", 18));
        IResourceTree storage = root.c(Module.Decode("", 18));
        try
        {
            this.WriteSpaceInfo(storage);
            this.WriteTransform(storage);
            this.WriteVersion(storage);
            this.WriteSpaceMap(storage);
        }
        finally
        {
            if (storage != null)
                storage.Dispose();
        }
    }

    /// <summary>
    /// Draws a 16-byte random salt and derives the key from the password and salt through
    /// StreamIO.a. It then draws a 16-byte random verifier. The encrypted verifier and the
    /// encrypted hash of the verifier are stored next to the plain salt, so the password can be
    /// checked without touching the content.
    /// </summary>
    private byte[] WriteEncryptionInfo(IResourceTree root, string password)
    {
        byte[] numArray1 = this.GenerateRandomBytes(EncryptedArchiveWriter.BlockSize);
        byte[] rgbIv = StreamIO.a(password, numArray1, EncryptedArchiveWriter.BlockSize);
        byte[] numArray2 = this.GenerateRandomBytes(EncryptedArchiveWriter.BlockSize);
        System.Security.Cryptography.SHA1 sha1 = (System.Security.Cryptography.SHA1)new System.Security.Cryptography.SHA1CryptoServiceProvider();
        ArchiveStream stream = root.d(Module.Decode("", 11));
        try
        {
            CryptoBuilder builder = new CryptoBuilder();
            // These literal values equal the class constants VersionInfo and HeaderSize. The
            // header values below likewise match HeaderSize, AesAlgorithmId and ProviderType.
            builder.RecordOffset = 131075;
            builder.RecordCount = 36;
            BinaryRecordHeader header = builder.Metadata;
            header.SetVersion(36);
            header.SetSequence(26126);
            header.SetKind(HashAlgorithmId);
            header.SetFlags(128);
            header.SetReserved(24);
            header.SetOffset(0);
            header.SetLength(0);
            header.SetLabel(Module.Decode("226FDB15-C17E-4f5e-A670-214E53C84536", 11));
            DigestBlock block = builder.Payload;
            // The salt is stored unencrypted, because a reader needs it to derive the same key
            // again.
            block.Body = numArray1;
            block.InitVector = this.Encrypt(numArray2, rgbIv);
            byte[] numArray3 = sha1.ComputeHash(numArray2);
            // For SHA-1's 20-byte digest, num is 20 % 16 = 4. A zero array of 16 - 4 = 12 bytes is
            // therefore passed to StreamIO.a, which brings the data to 32 bytes, a multiple of 16.
            int num = numArray3.Length % EncryptedArchiveWriter.BlockSize;
            // Records the unpadded digest length, 20 for SHA-1, so a reader can discard the
            // padding after decrypting.
            block.Checksum = numArray3.Length;
            if (num != 0)
            {
                byte[] bytes = new byte[EncryptedArchiveWriter.BlockSize - num];
                numArray3 = StreamIO.a(numArray3, bytes);
            }
            block.Trailer = this.Encrypt(numArray3, rgbIv);
            builder.a((Stream)stream);
        }
        finally
        {
            if (stream != null)
                ((IDisposable)stream).Dispose();
        }
        // Returns the derived key, not the salt. WriteEncryptedArchive uses it to encrypt the
        // content.
        return rgbIv;
    }

    /// <summary>
    /// Opens a child storage and a stream inside it. The nested finally blocks dispose the stream
    /// before its storage.
    /// </summary>
    private void WriteSpaceInfo(IResourceTree root)
    {
        IResourceTree storage = root.c(Module.Decode("", 13));
        try
        {
            ArchiveStream stream = storage.d(Module.Decode("", 13));
            try
            {
                CertificateStore store = new CertificateStore();
                store.a().Add(Module.Decode("2B13E168-2E25-4ed4-8DC3-7C69B009F9D2", 13));
                store.a((Stream)stream);
            }
            finally
            {
                if (stream != null)
                    ((IDisposable)stream).Dispose();
            }
        }
        finally
        {
            if (storage != null)
                storage.Dispose();
        }
    }

    /// <summary>
    /// Builds a manifest holding one entry, which carries one identified name with id 0 and one
    /// string. The manifest is saved to a stream directly under the given root.
    /// </summary>
    private void WriteSpaceMap(IResourceTree root)
    {
        if (root == null)
            throw new ArgumentNullException(Module.Decode("", 6));
        Manifest manifest = new Manifest();
        ArchiveEntry entry = new ArchiveEntry();
        IdentifiedName name = new IdentifiedName(0, Module.Decode("B95D2DE2-0551-47b9-813D-A09ECDD3D124", 6));
        manifest.Entries().Add(entry);
        entry.b().Add(name);
        entry.a(Module.Decode("3B6D0D48-51FD-4450-9EBB-92185D8E6439", 6));
        ArchiveStream output = root.d(Module.Decode("", 6));
        try
        {
            manifest.Save((Stream)output);
        }
        finally
        {
            if (output != null)
                ((IDisposable)output).Dispose();
        }
    }

    /// <summary>
    /// Goes two storage levels down and writes one stream there. The two nested trees and the
    /// stream are disposed innermost first.
    /// </summary>
    private void WriteTransform(IResourceTree root)
    {
        IResourceTree S_0_1 = root.c(Module.Decode("", 12));
        try
        {
            IResourceTree S_0_2 = S_0_1.c(Module.Decode("", 12));
            try
            {
                ArchiveStream stream = S_0_2.d(Module.Decode("", 12));
                try
                {
                    HeaderWriter headerWriter = new HeaderWriter();
                    headerWriter.c(1);
                    headerWriter.a(Module.Decode("C90D522F-0360-433d-964C-350E89E0BD38", 12));
                    headerWriter.b(Module.Decode("788D1CEF-195C-4ac2-BFAD-C7AF6A65B90B", 12));
                    headerWriter.b(1);
                    headerWriter.a(1);
                    headerWriter.d(1);
                    // The header writer writes first and the directory reader then writes to the
                    // same open stream. Their output is laid out in that order, so swapping the
                    // two calls changes the stream layout.
                    headerWriter.a((Stream)stream);
                    DirectoryReader directoryReader = new DirectoryReader();
                    directoryReader.a(Module.Decode("7C2F12FC-DE33-47b5-936C-4CF90E4CC71C", 12));
                    directoryReader.a((Stream)stream);
                }
                finally
                {
                    if (stream != null)
                        ((IDisposable)stream).Dispose();
                }
            }
            finally
            {
                if (S_0_2 != null)
                    S_0_2.Dispose();
            }
        }
        finally
        {
            if (S_0_1 != null)
                S_0_1.Dispose();
        }
    }

    /// <summary>
    /// Saves a FileHeader built with its defaults. Nothing is set on it before it is saved.
    /// </summary>
    private void WriteVersion(IResourceTree root)
    {
        if (root == null)
            throw new ArgumentNullException(Module.Decode("B25CCFB9-B60A-48ce-B7FD-32C3051A1DD3", 19));
        ArchiveStream stream = root.d(Module.Decode("", 19));
        try
        {
            new FileHeader().Save((Stream)stream);
        }
        finally
        {
            if (stream != null)
                ((IDisposable)stream).Dispose();
        }
    }
}
