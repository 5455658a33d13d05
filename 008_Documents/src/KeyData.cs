/*
 * Holds the keyData attributes of the XML descriptor and turns their algorithm names into .NET
 * crypto objects through the descriptor's static lookups. Those lookups throw
 * NotSupportedException for unknown or null names, so the attributes must be read before any
 * Create method is called.
 */
using System.Security.Cryptography;

internal class KeyData
{
  public string SaltValue { get; set; }

  public string HashAlgorithm { get; set; }

  public string CipherChaining { get; set; }

  public string CipherAlgorithm { get; set; }

  public int HashSize { get; set; }

  public int KeyBits { get; set; }

  public int BlockSize { get; set; }

  public int SaltSize { get; set; }

  public HashAlgorithm CreateHashAlgorithm()
  {
    return XmlEncryptionDescriptor.GetHashAlgorithm(this.HashAlgorithm);
  }

  public SymmetricAlgorithm CreateSymmetricAlgorithm()
  {
    SymmetricAlgorithm provider = XmlEncryptionDescriptor.GetSymmetricAlgorithm(this.CipherAlgorithm);
    // The chaining mode is applied to the provider here, so an unknown or missing CipherChaining
    // throws only after the provider has been created.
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
  /// Unknown attribute names are ignored. The four numeric ones go through int.Parse, which throws
  /// FormatException on non-numeric text and OverflowException on values too large for an int.
  /// </summary>
  public void ReadAttribute(string name, string value)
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
    }
  }
}
