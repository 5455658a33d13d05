/*
 * Password key encryptor of the XML descriptor. ReadAttribute fills its fields from the
 * encryptedKey element. Decrypt hashes the salt and password, iterates that hash, checks the
 * stored verifier, and only then decrypts the stored key value. DecryptValue uses the same
 * password hash for all three decryptions, and a different fixed block key for each one keeps them
 * apart. KeyBits, BlockSize, SaltSize and the algorithm names must be read first, because the hash
 * and cipher setup depends on them.
 */
using System;
using System.Security.Cryptography;
using System.Text;

internal partial class PasswordKeyEncryptor : KeyEncryptorBase
{
  public const string SchemaLocation = "http://schemas.microsoft.com/office/2006/keyEncryptor/password";

  public string SaltValue { get; set; }

  public string HashAlgorithm { get; set; }

  public string CipherChaining { get; set; }

  public string CipherAlgorithm { get; set; }

  public int HashSize { get; set; }

  public int KeyBits { get; set; }

  public int BlockSize { get; set; }

  public int SaltSize { get; set; }

  public string EncryptedKeyValue { get; set; }

  public string EncryptedVerifierHashValue { get; set; }

  public string EncryptedVerifierHashInput { get; set; }

  public int SpinCount { get; set; }

  public HashAlgorithm CreateHashAlgorithm()
  {
    return XmlEncryptionDescriptor.GetHashAlgorithm(this.HashAlgorithm);
  }

  public SymmetricAlgorithm CreateSymmetricAlgorithm()
  {
    SymmetricAlgorithm provider = XmlEncryptionDescriptor.GetSymmetricAlgorithm(this.CipherAlgorithm);
    provider.Mode = this.GetCipherMode();
    return provider;
  }

  public HMAC CreateHmac()
  {
    return XmlEncryptionDescriptor.GetHmac(this.HashAlgorithm);
  }

  public CipherMode GetCipherMode()
  {
    return XmlEncryptionDescriptor.GetCipherMode(this.CipherChaining);
  }

  /// <summary>
  /// Unmatched names are skipped. The numeric attributes throw FormatException through int.Parse
  /// when their text is not a number.
  /// </summary>
  public override void ReadAttribute(string name, string value)
  {
    switch (name)
    {
      case "saltValue":
        this.SaltValue = value;
        break;
      case "hashAlgorithm":
        this.HashAlgorithm = value;
        break;
      case "cipherChaining":
        this.CipherChaining = value;
        break;
      case "cipherAlgorithm":
        this.CipherAlgorithm = value;
        break;
      case "hashSize":
        this.HashSize = int.Parse(value);
        break;
      case "keyBits":
        this.KeyBits = int.Parse(value);
        break;
      case "blockSize":
        this.BlockSize = int.Parse(value);
        break;
      case "saltSize":
        this.SaltSize = int.Parse(value);
        break;
      case "encryptedKeyValue":
        this.EncryptedKeyValue = value;
        break;
      case "encryptedVerifierHashValue":
        this.EncryptedVerifierHashValue = value;
        break;
      case "encryptedVerifierHashInput":
        this.EncryptedVerifierHashInput = value;
        break;
      case "spinCount":
        this.SpinCount = int.Parse(value);
        break;
    }
  }

  // The block keys of MS-OFFCRYPTO 2.3.4.13 (agile encryption): verifier input, verifier hash, key.
  private static readonly byte[] VerifierInputBlockKey = { 0xfe, 0xa7, 0xd2, 0x76, 0x3b, 0x4b, 0x9e, 0x79 };

  private static readonly byte[] VerifierHashBlockKey = { 0xd7, 0xaa, 0x0f, 0x6d, 0x30, 0x61, 0x34, 0x4e };

  private static readonly byte[] KeyValueBlockKey = { 0x14, 0x6e, 0x0b, 0xe7, 0xab, 0xac, 0xd0, 0xd6 };

  /// <summary>
  /// Decrypts the document's secret key with the password and returns it in base64, the form in
  /// which the descriptor keeps its key values. The salted password hash is iterated SpinCount
  /// times; a password whose verifier does not match throws CryptographicException.
  /// </summary>
  public override string Decrypt(string key)
  {
    // The decoded salt serves twice: it is the first input to the password hash, and DecryptValue
    // uses it for the IV.
    byte[] salt = Convert.FromBase64String(this.SaltValue);
    byte[] hash;
    using (HashAlgorithm algorithm = this.CreateHashAlgorithm())
    {
      // Encoding.Unicode is UTF-16 little-endian, so a password such as "ab" adds 4 bytes after
      // the salt.
      hash = algorithm.ComputeHash(Concat(salt, Encoding.Unicode.GetBytes(key)));
      // Each round prepends the counter as the 4 bytes BitConverter gives for an int, in machine
      // byte order. A SpinCount of 0 leaves the first hash unchanged.
      for (int i = 0; i < this.SpinCount; i++)
        hash = algorithm.ComputeHash(Concat(BitConverter.GetBytes(i), hash));
      byte[] input = this.DecryptValue(hash, VerifierInputBlockKey, this.EncryptedVerifierHashInput, salt, algorithm);
      byte[] verifier = this.DecryptValue(hash, VerifierHashBlockKey, this.EncryptedVerifierHashValue, salt, algorithm);
      // The decrypted verifier input goes through ByteArrayUtil.a with length SaltSize and fill
      // byte 0, and is then hashed. The comparison below covers expected.Length bytes, for example
      // 20 with SHA1 or 64 with SHA512.
      byte[] expected = algorithm.ComputeHash(ByteArrayUtil.a(input, this.SaltSize, (byte)0));
      if (!ByteArrayUtil.a(verifier, expected, expected.Length))
        throw new CryptographicException("The password is not correct.");
      byte[] secret = this.DecryptValue(hash, KeyValueBlockKey, this.EncryptedKeyValue, salt, algorithm);
      // KeyBits / 8 is the key length in bytes, for example 256 bits giving 32.
      return Convert.ToBase64String(ByteArrayUtil.a(secret, this.KeyBits / 8, (byte)0));
    }
  }

  /// <summary>
  /// One value of the key encryptor: the key is the hash of the password hash and the block key,
  /// cut or padded with 0x36 to the key size; the salt, cut to the block size, is the IV.
  /// </summary>
  private byte[] DecryptValue(byte[] passwordHash, byte[] blockKey, string value, byte[] salt, HashAlgorithm algorithm)
  {
    // The derived key length is KeyBits / 8 bytes, for example 16 when keyBits is 128. The fill
    // byte here is 0x36, not the 0 used for the verifier input.
    byte[] derived = ByteArrayUtil.a(algorithm.ComputeHash(Concat(passwordHash, blockKey)), this.KeyBits / 8, (byte)0x36);
    byte[] data = Convert.FromBase64String(value);
    using (SymmetricAlgorithm cipher = this.CreateSymmetricAlgorithm())
    {
      // KeySize is in bits, but the blockSize attribute is in bytes, hence the multiplication by
      // 8: a blockSize of 16 becomes 128 bits.
      cipher.KeySize = this.KeyBits;
      cipher.BlockSize = this.BlockSize * 8;
      // With no padding, the decrypted bytes come back whole, and the data length must be a
      // multiple of the block size or the transform throws CryptographicException.
      cipher.Padding = PaddingMode.None;
      using (ICryptoTransform transform = cipher.CreateDecryptor(derived, ByteArrayUtil.a(salt, this.BlockSize, (byte)0x36)))
        return transform.TransformFinalBlock(data, 0, data.Length);
    }
  }

  /// <summary>
  /// Returns a new array holding first followed by second. Either array may be empty, but a null
  /// array throws on the Length access.
  /// </summary>
  internal static byte[] Concat(byte[] first, byte[] second)
  {
    byte[] result = new byte[first.Length + second.Length];
    Array.Copy(first, result, first.Length);
    Array.Copy(second, 0, result, first.Length, second.Length);
    return result;
  }
}
