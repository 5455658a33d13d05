using System;
using System.IO;
using System.Security.Cryptography;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// A password-protected Office Open XML file (MS-OFFCRYPTO 2.3.4.10-15): a compound file whose
/// EncryptionInfo stream describes the encryption and whose EncryptedPackage stream holds the
/// encrypted zip package. Agile (XML) encryption with a password key encryptor and standard
/// (binary header, AES) encryption are decrypted.
/// </summary>
internal class EncryptedDocument
{
  // The package is encrypted in segments of this many bytes, each with its own IV.
  private const int SegmentSize = 4096;

  // The fixed number of hash rounds of standard encryption (MS-OFFCRYPTO 2.3.4.7).
  private const int StandardSpinCount = 50000;

  private byte[] encryptionInfo;

  private byte[] encryptedPackage;

  public void Load(Stream stream)
  {
    using (CompoundFileReader reader = new CompoundFileReader())
    {
      reader.Load(stream);
      this.encryptionInfo = ((MemoryStream)reader.Streams["EncryptionInfo"]).ToArray();
      this.encryptedPackage = ((MemoryStream)reader.Streams["EncryptedPackage"]).ToArray();
    }
  }

  /// <summary>
  /// The decrypted package: the secret key comes from the first password key encryptor, and
  /// segment i is decrypted with the IV hashed from the key data salt and i. The package stream
  /// starts with its plain length (8 bytes), which cuts off the padding of the last segment.
  /// </summary>
  public byte[] Decrypt(string password)
  {
    EncryptionInfo header = EncryptionInfo.Create(new MemoryStream(this.encryptionInfo, 0, this.encryptionInfo.Length, false, true));
    if (header is BinaryEncryptionInfoA)
      return DecryptStandard((BinaryEncryptionInfoA)header, password ?? string.Empty, this.encryptedPackage);
    XmlEncryptionInfo info = header as XmlEncryptionInfo;
    if (info == null)
      throw new NotSupportedException();
    KeyData keyData = info.Descriptor.keyData;
    PasswordKeyEncryptor encryptor = null;
    foreach (KeyEncryptor item in info.Descriptor.keyEncryptors)
    {
      if (item.Encryptor is PasswordKeyEncryptor)
      {
        encryptor = (PasswordKeyEncryptor)item.Encryptor;
        break;
      }
    }
    if (encryptor == null)
      throw new NotSupportedException();
    byte[] key = Convert.FromBase64String(encryptor.Decrypt(password ?? string.Empty));
    byte[] salt = Convert.FromBase64String(keyData.SaltValue);
    byte[] data = this.encryptedPackage;
    long length = BitConverter.ToInt64(data, 0);
    byte[] result = new byte[length];
    using (HashAlgorithm hash = keyData.CreateHashAlgorithm())
    using (SymmetricAlgorithm cipher = keyData.CreateSymmetricAlgorithm())
    {
      cipher.KeySize = keyData.KeyBits;
      cipher.BlockSize = keyData.BlockSize * 8;
      cipher.Padding = PaddingMode.None;
      int segment = 0;
      for (long offset = 0; offset < length; offset += SegmentSize, segment++)
      {
        byte[] iv = ByteArrayUtil.a(hash.ComputeHash(PasswordKeyEncryptor.Concat(salt, BitConverter.GetBytes(segment))), keyData.BlockSize, (byte)0x36);
        int count = (int)Math.Min(SegmentSize, data.Length - 8 - offset);
        count -= count % keyData.BlockSize;
        using (ICryptoTransform transform = cipher.CreateDecryptor(key, iv))
        {
          byte[] plain = transform.TransformFinalBlock(data, (int)(8 + offset), count);
          Array.Copy(plain, 0, result, offset, Math.Min(plain.Length, length - offset));
        }
      }
    }
    return result;
  }

  /// <summary>
  /// Standard encryption: the key is the salted password hash, iterated 50000 times, hashed with
  /// block 0 and widened through the 0x36/0x5c pads to the key size; the verifier and the whole
  /// package are decrypted with it in ECB mode. A wrong password throws CryptographicException.
  /// </summary>
  private static byte[] DecryptStandard(BinaryEncryptionInfoA info, string password, byte[] data)
  {
    FilePassRecord header = info.KeyInfo;
    byte[] key;
    using (HashAlgorithm hash = header.GetHashAlgorithm())
    {
      byte[] value = hash.ComputeHash(PasswordKeyEncryptor.Concat(info.Verifier.c.a(), System.Text.Encoding.Unicode.GetBytes(password)));
      for (int i = 0; i < StandardSpinCount; i++)
        value = hash.ComputeHash(PasswordKeyEncryptor.Concat(BitConverter.GetBytes(i), value));
      value = hash.ComputeHash(PasswordKeyEncryptor.Concat(value, BitConverter.GetBytes(0)));
      byte[] inner = new byte[64];
      byte[] outer = new byte[64];
      for (int i = 0; i < 64; i++)
      {
        inner[i] = (byte)(0x36 ^ (i < value.Length ? value[i] : 0));
        outer[i] = (byte)(0x5c ^ (i < value.Length ? value[i] : 0));
      }
      key = ByteArrayUtil.a(PasswordKeyEncryptor.Concat(hash.ComputeHash(inner), hash.ComputeHash(outer)), (int)(header.e.a().Value / 8), (byte)0);
      using (SymmetricAlgorithm cipher = header.GetCipher())
      using (ICryptoTransform transform = cipher.CreateDecryptor(key, null))
      {
        byte[] verifier = transform.TransformFinalBlock(info.Verifier.a.a(), 0, info.Verifier.a.a().Length);
        byte[] verifierHash = transform.TransformFinalBlock(info.Verifier.b.a(), 0, info.Verifier.b.a().Length);
        if (!ByteArrayUtil.a(verifierHash, hash.ComputeHash(verifier), hash.HashSize / 8))
          throw new CryptographicException("The password is not correct.");
        long length = BitConverter.ToInt64(data, 0);
        int count = data.Length - 8;
        byte[] plain = transform.TransformFinalBlock(data, 8, count - count % (cipher.BlockSize / 8));
        byte[] result = new byte[length];
        Array.Copy(plain, result, length);
        return result;
      }
    }
  }
}
