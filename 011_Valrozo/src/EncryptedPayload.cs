/*
 * Decrypts a stored payload once a password has been checked, working against an IResourceTree.
 * Initialize must run first: it keeps the tree, builds the CryptoBuilder from one stream, loads
 * the Manifest and checks the data-space layout. TryOpen then derives a key from the password and
 * the salt in cryptoInfo.Payload, and keeps it only if the verifier it decrypts hashes to the
 * decrypted verifier hash. OpenDecryptedStream needs that key. It reads a length-prefixed,
 * block-padded body, decrypts it through AesCipher and returns exactly the declared number of
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

internal class EncryptedPayload
{
    /// <summary>
    /// Stays null until TryOpen succeeds; OpenDecryptedStream refuses to run while it is null.
    /// </summary>
    private byte[] key;

    private Manifest manifest;

    private CryptoBuilder cryptoInfo;

    private IResourceTree storage;

    /// <summary>
    /// Cipher block size in bytes, used to round the stored length up to whole blocks.
    /// </summary>
    private int blockSize = 16;

    /// <summary>
    /// Both checks on the tree must hold. The second call is skipped when the first returns false.
    /// </summary>
    internal static bool IsValidArchive(IResourceTree root)
    {
        return root.b(Module.Decode("", 5)) && root.a(Module.Decode("", 5));
    }

    /// <summary>
    /// Needs Initialize to have set cryptoInfo. A wrong password clears any earlier key, because
    /// key is overwritten with null.
    /// </summary>
    public bool TryOpen(string password)
    {
        DigestBlock digest = cryptoInfo.Payload;
        key = DeriveKey(password, digest);
        return key != null;
    }

    public Stream OpenDecryptedStream()
    {
        if (key == null)
        {
            throw new CryptoException(Module.Decode("", 6));
        }
        MemoryStream output = new MemoryStream();
        using (ArchiveStream input = storage.h(Module.Decode("", 6)))
        {
            // The first four of the eight header bytes hold the plaintext length; the other four
            // are read past and ignored.
            byte[] header = new byte[8];
            input.Read(header, 0, 8);
            int length = BitConverter.ToInt32(header, 0);
            // Rejects a negative length or one that claims more bytes than remain after the
            // header.
            if (length < 0 || length > input.Length - input.Position)
            {
                throw new InvalidDataException();
            }
            // Ciphertext is stored in whole blocks. For example, length 37 gives remainder 5 and a
            // padded length of 37 + 16 - 5 = 48, while length 32 stays 32.
            int remainder = length % blockSize;
            int paddedLength = remainder > 0 ? length + blockSize - remainder : length;
            byte[] encrypted = new byte[paddedLength];
            input.Read(encrypted, 0, paddedLength);
            byte[] decrypted = Decrypt(encrypted, key);
            // Only the declared length is copied, so the padding bytes of the last block are
            // dropped.
            output.Write(decrypted, 0, length);
            // Rewinds the stream so the caller reads from the start; the stream is returned open
            // and the caller owns it.
            output.Position = 0L;
        }
        return output;
    }

    private static byte[] Decrypt(byte[] data, byte[] cipherKey)
    {
        AesCipher cipher = new AesCipher(AesCipher.ChainingMode.a, cipherKey);
        return StreamIO.a(data, new StreamIO.BlockCallback(cipher.b), cipherKey.Length);
    }

    /// <summary>
    /// Order matters: cryptoInfo must exist before TryOpen, and the manifest must be loaded before
    /// ValidateDataSpaces reads its entries.
    /// </summary>
    public void Initialize(IResourceTree root)
    {
        if (root == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }
        storage = root;
        using (Stream infoStream = root.h(Module.Decode("", 3)))
        {
            cryptoInfo = new CryptoBuilder(infoStream);
        }
        using (IResourceTree dataSpaces = root.g(Module.Decode("", 3)))
        {
            LoadManifest(dataSpaces);
            ValidateDataSpaces(dataSpaces);
        }
    }

    private void LoadManifest(IResourceTree dataSpaces)
    {
        if (dataSpaces == null)
        {
            throw new ArgumentNullException(Module.Decode("", 8));
        }
        using (ArchiveStream mapStream = dataSpaces.h(Module.Decode("", 8)))
        {
            manifest = new Manifest(mapStream);
        }
    }

    /// <summary>
    /// Both objects are built from the same stream in turn and are then discarded, so only their
    /// construction over the stream matters here.
    /// </summary>
    private void ReadTransform(IResourceTree transform)
    {
        using (Stream stream = transform.h(Module.Decode("", 1)))
        {
            new HeaderWriter(stream);
            new DirectoryReader(stream);
        }
    }

    private void ValidateDataSpaces(IResourceTree dataSpaces)
    {
        // Exactly one manifest entry is allowed. Zero entries or several throw
        // InvalidDataException.
        List<ArchiveEntry> entries = manifest.Entries();
        if (entries.Count != 1)
        {
            throw new InvalidDataException();
        }
        ArchiveEntry entry = entries[0];
        string definitionName = entry.a();
        string transformName = null;
        using (IResourceTree definitions = dataSpaces.g(Module.Decode("", 19)))
        {
            using (Stream definitionStream = definitions.h(definitionName))
            {
                CertificateStore store = new CertificateStore(definitionStream);
                List<string> names = store.a();
                // The definition must name exactly one transform, which is then opened from the
                // second subtree.
                if (names.Count != 1)
                {
                    throw new InvalidDataException();
                }
                transformName = names[0];
            }
        }
        using (IResourceTree transforms = dataSpaces.g(Module.Decode("", 19)))
        {
            using (IResourceTree transform = transforms.g(transformName))
            {
                ReadTransform(transform);
            }
        }
    }

    /// <summary>
    /// The key is accepted only if the SHA-1 of the decrypted verifier matches the decrypted
    /// verifier hash. The comparison covers the 20 bytes of a SHA-1 digest, so any padding after
    /// them in verifierHash does not count.
    /// </summary>
    private byte[] DeriveKey(string password, DigestBlock digest)
    {
        byte[] salt = digest.Body;
        byte[] derivedKey = StreamIO.a(password, salt, 16);
        byte[] verifier = Decrypt(digest.InitVector, derivedKey);
        byte[] verifierHash = Decrypt(digest.Trailer, derivedKey);
        byte[] computedHash = new SHA1CryptoServiceProvider().ComputeHash(verifier);
        return RecordBase2.b(computedHash, 0, verifierHash, 0, computedHash.Length) ? derivedKey : null;
    }
}
