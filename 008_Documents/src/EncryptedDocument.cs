using System;
using System.IO;
using System.Security.Cryptography;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// A password-protected package: the compound file's EncryptionInfo (the agile, XML layout) and
/// EncryptedPackage streams, decrypted into the bytes of the package.
/// </summary>
internal class EncryptedDocument
{
  private const int SegmentLength = 4096;

  private EncryptionInfo info;

  private byte[] package;

  public void Load(Stream stream)
  {
    using (CompoundFileReader reader = new CompoundFileReader())
    {
      reader.Load(stream);
      this.info = EncryptionInfo.Create(reader.Streams.GetStream("EncryptionInfo"));
      this.package = reader.Streams.GetStream("EncryptedPackage").ToArray();
    }
  }

  /// <summary>
  /// The first password key encryptor gives the secret key; each 4096-byte segment is decrypted
  /// with it, its vector made from the key data's salt and the segment's number.
  /// </summary>
  public byte[] Decrypt(string password)
  {
    XmlEncryptionInfo xmlInfo = this.info as XmlEncryptionInfo;
    if (xmlInfo == null)
      throw new NotSupportedException();
    KeyData keyData = xmlInfo.Descriptor.keyData;
    KeyEncryptor encryptor = xmlInfo.Descriptor.keyEncryptors.Find(item => item.Encryptor is PasswordKeyEncryptor);
    if (encryptor == null)
      throw new NotSupportedException();
    byte[] key = Convert.FromBase64String(encryptor.Encryptor.Decrypt(password));
    byte[] salt = Convert.FromBase64String(keyData.SaltValue);
    long length = BitConverter.ToInt64(this.package, 0);
    byte[] result = new byte[length];
    using (HashAlgorithm hash = keyData.CreateHashAlgorithm())
    using (SymmetricAlgorithm cipher = keyData.CreateSymmetricAlgorithm())
    {
      cipher.KeySize = keyData.KeyBits;
      cipher.BlockSize = keyData.BlockSize * 8;
      cipher.Padding = PaddingMode.None;
      for (int segment = 0; (long) segment * SegmentLength < length; segment++)
      {
        int offset = 8 + segment * SegmentLength;
        int count = Math.Min(SegmentLength, this.package.Length - offset);
        byte[] iv = CryptoUtilities.Fit(hash.ComputeHash(CryptoUtilities.Concat(salt, BitConverter.GetBytes(segment))), keyData.BlockSize, 0x36);
        using (ICryptoTransform transform = cipher.CreateDecryptor(key, iv))
        {
          byte[] plain = transform.TransformFinalBlock(this.package, offset, count - count % keyData.BlockSize);
          Buffer.BlockCopy(plain, 0, result, segment * SegmentLength, (int) Math.Min(plain.Length, length - (long) segment * SegmentLength));
        }
      }
    }
    return result;
  }
}
