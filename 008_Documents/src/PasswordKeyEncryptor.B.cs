using System;
using System.Security.Cryptography;

internal partial class PasswordKeyEncryptor
{
  private static readonly byte[] VerifierInputBlockKey = { 0xfe, 0xa7, 0xd2, 0x76, 0x3b, 0x4b, 0x9e, 0x79 };

  private static readonly byte[] VerifierValueBlockKey = { 0xd7, 0xaa, 0x0f, 0x6d, 0x30, 0x61, 0x34, 0x4e };

  private static readonly byte[] KeyValueBlockKey = { 0x14, 0x6e, 0x0b, 0xe7, 0xab, 0xac, 0xd0, 0xd6 };

  /// <summary>
  /// Checks the password against the verifier pair and returns the package's secret key, in
  /// base64 like the attribute values it comes from. A wrong password throws.
  /// </summary>
  public override string Decrypt(string key)
  {
    byte[] salt = Convert.FromBase64String(this.SaltValue);
    byte[] hash;
    using (HashAlgorithm algorithm = this.CreateHashAlgorithm())
    {
      hash = CryptoUtilities.HashPassword(key, salt, (uint) this.SpinCount, algorithm);
      byte[] input = CryptoUtilities.Fit(this.DecryptValue(hash, VerifierInputBlockKey, this.EncryptedVerifierHashInput, salt), this.SaltSize, 0);
      byte[] expected = CryptoUtilities.Fit(this.DecryptValue(hash, VerifierValueBlockKey, this.EncryptedVerifierHashValue, salt), this.HashSize, 0);
      byte[] actual = algorithm.ComputeHash(input);
      for (int i = 0; i < expected.Length; i++)
      {
        if (actual[i] != expected[i])
          throw new CryptographicException("The password is not valid.");
      }
    }
    return Convert.ToBase64String(CryptoUtilities.Fit(this.DecryptValue(hash, KeyValueBlockKey, this.EncryptedKeyValue, salt), this.KeyBits / 8, 0));
  }

  /// <summary>
  /// Decrypts one value with the key derived from the password hash and the value's block key;
  /// the salt is the initialisation vector.
  /// </summary>
  private byte[] DecryptValue(byte[] hash, byte[] blockKey, string value, byte[] salt)
  {
    byte[] derived;
    using (HashAlgorithm algorithm = this.CreateHashAlgorithm())
      derived = CryptoUtilities.Fit(algorithm.ComputeHash(CryptoUtilities.Concat(hash, blockKey)), this.KeyBits / 8, 0x36);
    using (SymmetricAlgorithm cipher = this.CreateSymmetricAlgorithm())
    {
      cipher.KeySize = this.KeyBits;
      cipher.BlockSize = this.BlockSize * 8;
      cipher.Padding = PaddingMode.None;
      byte[] data = Convert.FromBase64String(value);
      using (ICryptoTransform transform = cipher.CreateDecryptor(derived, CryptoUtilities.Fit(salt, this.BlockSize, 0x36)))
        return transform.TransformFinalBlock(data, 0, data.Length);
    }
  }
}
