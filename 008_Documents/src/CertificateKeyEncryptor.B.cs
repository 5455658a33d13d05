using System;

internal partial class CertificateKeyEncryptor
{
  /// <summary>
  /// The secret key of this entry is encrypted for a certificate's private key, which a password
  /// does not open.
  /// </summary>
  public override string Decrypt(string key)
  {
    throw new NotSupportedException();
  }
}
