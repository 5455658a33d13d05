/// <summary>
/// Checks a password against the encryption settings and keeps the salted password hash for
/// building decryptors. VerifyPassword hashes salt and password, derives a block-0 key, decrypts
/// two stored values and tests the hash of the first against the second. CreateStream passes the
/// kept hash to an IteratedChunkedTransform, so it needs a successful VerifyPassword first.
/// </summary>
internal class PasswordVerifier
{
    private EncryptionInfo3 settings;

    private byte[] salt;

    [System.Runtime.CompilerServices.SpecialName]
    public EncryptionInfo3 Settings()
    {
        return this.settings;
    }

    [System.Runtime.CompilerServices.SpecialName]
    private void SetSettings(EncryptionInfo3 value)
    {
        this.settings = value;
    }

    private static byte[] HashPassword(byte[] password, byte[] saltValue, byte[] blockKey, uint keyLength, System.Security.Cryptography.HashAlgorithm hashAlgorithm)
    {
        hashAlgorithm.Initialize();
        hashAlgorithm.TransformBlock(saltValue, 0, saltValue.Length, null, 0);
        hashAlgorithm.TransformBlock(password, 0, password.Length, null, 0);
        hashAlgorithm.TransformFinalBlock(EmptyArray<byte>.Empty, 0, 0);
        return hashAlgorithm.Hash;
    }

    /// <summary>
    /// Hashes saltValue, then blockKey. When hashSize is 5 it returns a new 16-byte array passed
    /// with the digest to ByteArrayUtil. Any other size returns ByteArrayUtil's result for the
    /// digest and hashSize.
    /// </summary>
    private static byte[] DeriveKey(byte[] saltValue, byte[] blockKey, uint hashSize, System.Security.Cryptography.HashAlgorithm hashAlgorithm)
    {
        hashAlgorithm.Initialize();
        hashAlgorithm.TransformBlock(saltValue, 0, saltValue.Length, null, 0);
        hashAlgorithm.TransformBlock(blockKey, 0, blockKey.Length, null, 0);
        hashAlgorithm.TransformFinalBlock(EmptyArray<byte>.Empty, 0, 0);
        saltValue = hashAlgorithm.Hash;
        if (hashSize == 5u)
        {
            byte[] array = new byte[16];
            ByteArrayUtil.a(saltValue, 0, 5, array, 0);
            return array;
        }
        return ByteArrayUtil.a(saltValue, (int)hashSize, (byte)0);
    }

    public PasswordVerifier(EncryptionInfo3 info)
    {
        SetSettings(info);
    }

    public bool VerifyPassword(string secret)
    {
        byte[] array = Settings().e.c.a();
        // UTF-16 little-endian bytes, two per character.
        byte[] bytes = System.Text.Encoding.Unicode.GetBytes(secret);
        // Block number 0 in the same four-byte form that CreateDecryptor uses for later blocks.
        byte[] blockKey = System.BitConverter.GetBytes(0);
        using (System.Security.Cryptography.HashAlgorithm hashAlgorithm = Settings().d.a())
        {
            // The size is in bits, so dividing by 8 gives bytes; for example, 128 gives 16.
            // Reading .Value throws if no size is set.
            System.Nullable<uint> keySize = Settings().d.e.a();
            byte[] array2 = HashPassword(bytes, array, blockKey, keySize.Value / 8u, hashAlgorithm);
            System.Nullable<uint> derivedKeySize = Settings().d.e.a();
            byte[] key = DeriveKey(array2, blockKey, derivedKeySize.Value / 8u, hashAlgorithm);
            byte[] array3 = new byte[16];
            byte[] array4 = new byte[20];
            using (ISymmetricCipher cipher = new AesCipher())
            {
                cipher.KeySize = (int)Settings().d.e.a().Value;
                cipher.Key = key;
                using (System.Security.Cryptography.ICryptoTransform cryptoTransform = cipher.CreateDecryptor(cipher.Key, new byte[1]))
                {
                    cryptoTransform.TransformBlock(Settings().e.a.a(), 0, Settings().e.a.a().Length, array3, 0);
                    cryptoTransform.TransformBlock(Settings().e.b.a(), 0, Settings().e.b.a().Length, array4, 0);
                    cryptoTransform.TransformFinalBlock(EmptyArray<byte>.Empty, 0, 0);
                    // Resets the hasher after DeriveKey, before hashing the first decrypted value.
                    hashAlgorithm.Initialize();
                    byte[] value = hashAlgorithm.ComputeHash(array3);
                    // Only a passing check stores the hash; otherwise the salt is left as it was
                    // and false is returned.
                    if (ByteArrayUtil.a(array4, value, 16))
                    {
                        SetSalt(array2);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Key for one block: the hash of baseKey and the four bytes of blockNumber, sized to keyLength
    /// bytes by DeriveKey. Each call builds a separate decryptor.
    /// </summary>
    public static System.Security.Cryptography.ICryptoTransform CreateDecryptor(byte[] baseKey, int blockNumber, uint keyLength)
    {
        using (System.Security.Cryptography.SHA1Managed sHA1Managed = new System.Security.Cryptography.SHA1Managed())
        {
            byte[] key = DeriveKey(baseKey, System.BitConverter.GetBytes(blockNumber), keyLength, sHA1Managed);
            AesCipher cipher = new AesCipher();
            byte[] key2 = key;
            byte[] rgbIV = new byte[1];
            return cipher.CreateDecryptor(key2, rgbIV);
        }
    }

    public ChunkedTransform CreateStream()
    {
        // Salt() stays null until VerifyPassword succeeds; until then DeriveKey would fail on its
        // Length when the first chunk is read.
        return new IteratedChunkedTransform(this.Salt(), Settings().d.e.a().Value / 8u);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public byte[] Salt()
    {
        return this.salt;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSalt(byte[] salt)
    {
        this.salt = salt;
    }
}
