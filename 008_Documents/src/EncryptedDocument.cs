using System;
using System.IO;
using System.Security.Cryptography;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// A password-protected Office Open XML file (MS-OFFCRYPTO 2.3.4.10-15): a compound file whose
/// EncryptionInfo stream describes the encryption and whose EncryptedPackage stream holds the
/// encrypted zip package. Agile (XML) encryption with a password key encryptor is decrypted.
/// </summary>
internal class EncryptedDocument
{
  // The package is encrypted in segments of this many bytes, each with its own IV.
  private const int SegmentSize = 4096;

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
    XmlEncryptionInfo info = EncryptionInfo.Create(new MemoryStream(this.encryptionInfo, 0, this.encryptionInfo.Length, false, true)) as XmlEncryptionInfo;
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
}
