internal partial class CertificateKeyEncryptor : KeyEncryptorBase
{
  /// <summary>
  /// Compared for exact equality with the keyEncryptor uri to choose this reader.
  /// </summary>
  public const string SchemaLocation = "http://schemas.microsoft.com/office/2006/keyEncryptor/certificate";

  public string EncryptedKeyValue { get; set; }

  public string X509Certificate { get; set; }

  public string CertVerifier { get; set; }

  /// <summary>
  /// Only these three attributes are kept, all as raw strings; any others are skipped.
  /// </summary>
  public override void ReadAttribute(string name, string value)
  {
    switch (name)
    {
      case "encryptedKeyValue":
        this.EncryptedKeyValue = value;
        break;
      case "X509Certificate":
        this.X509Certificate = value;
        break;
      case "certVerifier":
        this.CertVerifier = value;
        break;
    }
  }

  /// <summary>
  /// A certificate-protected key opens only with the recipient's private key, which no caller
  /// hands in (documents are opened by password), so this key encryptor is not supported.
  /// </summary>
  public override string Decrypt(string key)
  {
    throw new System.NotSupportedException();
  }
}
