using System.Security.Cryptography;

internal partial class PasswordKeyEncryptor : KeyEncryptorBase
{
  /// <summary>
  /// Compared for exact equality with the keyEncryptor uri to choose this reader.
  /// </summary>
  public const string SchemaLocation = "http://schemas.microsoft.com/office/2006/keyEncryptor/password";

  public string SaltValue { get; set; }

  public string HashAlgorithm { get; set; }

  public string CipherChaining { get; set; }

  public string CipherAlgorithm { get; set; }

  public int HashSize { get; set; }

  public int KeyBits { get; set; }

  public int BlockSize { get; set; }

  public int SaltSize { get; set; }

  /// <summary>
  /// The encrypted key and verifier values are kept as the raw attribute strings.
  /// </summary>
  public string EncryptedKeyValue { get; set; }

  public string EncryptedVerifierHashValue { get; set; }

  public string EncryptedVerifierHashInput { get; set; }

  public int SpinCount { get; set; }

  /// <summary>
  /// Each factory throws NotSupportedException when the stored name is not recognised.
  /// </summary>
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
  /// Same attributes as KeyData, plus the encrypted key, the verifier fields and the spin count.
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
      // int.Parse throws on a non-numeric value; unknown attribute names are skipped.
      case "spinCount":
        this.SpinCount = int.Parse(value);
        break;
    }
  }
}
