/// <summary>
/// One keyEncryptor entry: its uri and the matching reader for its encryptedKey.
/// </summary>
internal class KeyEncryptor
{
  public string Uri { get; set; }

  public KeyEncryptorBase Encryptor { get; set; }
}
