/*
 * Parses the XML encryption descriptor. The constructor reads the keyData and dataIntegrity
 * attributes, then each keyEncryptor with the attributes of its encryptedKey element. The static
 * lookups map the algorithm and chaining names to .NET crypto types by exact, case-sensitive match
 * and throw NotSupportedException for any other name, including null. The reader only moves
 * forward, so elements are found in document order: a dataIntegrity placed before keyData is never
 * reached and stays null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

internal partial class XmlEncryptionDescriptor : SizedRecord
{
  [FieldId(0)]
  public KeyData keyData;
  [FieldId(1)]
  public DataIntegrity dataIntegrity;
  [FieldId(2)]
  public List<KeyEncryptor> keyEncryptors;

  public static HashAlgorithm GetHashAlgorithm(string name)
  {
    switch (name)
    {
      case "SHA1":
        return new SHA1CryptoServiceProvider();
      case "SHA256":
        return new SHA256Managed();
      case "SHA384":
        return new SHA384Managed();
      case "SHA512":
        return new SHA512Managed();
      case "MD5":
        return new MD5CryptoServiceProvider();
      case "RIPEMD160":
        return new RIPEMD160Managed();
    }
    throw new NotSupportedException();
  }

  public static SymmetricAlgorithm GetSymmetricAlgorithm(string name)
  {
    switch (name)
    {
      case "AES":
        return new RijndaelManaged();
      case "RC2":
        return new RC2CryptoServiceProvider();
      case "DES":
        return new DESCryptoServiceProvider();
      case "3DES":
        return new TripleDESCryptoServiceProvider();
    }
    throw new NotSupportedException();
  }

  public static HMAC GetHmac(string name)
  {
    switch (name)
    {
      case "SHA1":
        return new HMACSHA1();
      case "SHA256":
        return new HMACSHA256();
      case "SHA384":
        return new HMACSHA384();
      case "SHA512":
        return new HMACSHA512();
      case "MD5":
        return new HMACMD5();
      case "RIPEMD160":
        return new HMACRIPEMD160();
    }
    throw new NotSupportedException();
  }

  public static CipherMode GetCipherMode(string name)
  {
    switch (name)
    {
      case "ChainingModeCBC":
        return CipherMode.CBC;
      case "ChainingModeCFB":
        return CipherMode.CFB;
    }
    throw new NotSupportedException();
  }

  public XmlEncryptionDescriptor(MemoryStream stream)
  {
    using (XmlTextReader reader = new XmlTextReader((Stream) stream))
    {
      // External resolution and DTDs are turned off. A descriptor containing a DTD therefore makes
      // the reader throw XmlException rather than process it.
      reader.XmlResolver = null;
      reader.DtdProcessing = DtdProcessing.Prohibit;
      if (reader.ReadToFollowing("keyData"))
      {
        this.keyData = new KeyData();
        // Walks every attribute of the element just found. The next ReadToFollowing continues from
        // the last attribute.
        while (reader.MoveToNextAttribute())
          this.keyData.ReadAttribute(reader.Name, reader.Value);
      }
      if (reader.ReadToFollowing("dataIntegrity"))
      {
        this.dataIntegrity = new DataIntegrity();
        while (reader.MoveToNextAttribute())
          this.dataIntegrity.ReadAttribute(reader.Name, reader.Value);
      }
      // The list is created before the loop, so it is empty rather than null when the XML has no
      // keyEncryptor.
      this.keyEncryptors = new List<KeyEncryptor>();
      while (reader.ReadToFollowing("keyEncryptor"))
      {
        KeyEncryptor encryptor = new KeyEncryptor();
        while (reader.MoveToNextAttribute())
        {
          // Only uri is kept, and the walk stops there. Without a uri attribute, Uri stays null.
          if (reader.Name == "uri")
          {
            encryptor.Uri = reader.Value;
            break;
          }
        }
        // The search for encryptedKey uses the namespace given by uri, so an encryptedKey element
        // in any other namespace is passed over.
        if (reader.ReadToFollowing("encryptedKey", encryptor.Uri))
        {
          // The password and certificate namespaces pick their encryptor classes by exact string
          // comparison with the SchemaLocation constants.
          if (encryptor.Uri == PasswordKeyEncryptor.SchemaLocation)
            encryptor.Encryptor = new PasswordKeyEncryptor();
          else if (encryptor.Uri == CertificateKeyEncryptor.SchemaLocation)
            encryptor.Encryptor = new CertificateKeyEncryptor();
          while (reader.MoveToNextAttribute())
            encryptor.Encryptor.ReadAttribute(reader.Name, reader.Value);
        }
        // The encryptor is added even when no matching encryptedKey followed, in which case
        // Encryptor is left unset.
        this.keyEncryptors.Add(encryptor);
      }
    }
  }
}
