/// <summary>
/// Common shape for key-protection readers, filled from XML attributes.
/// </summary>
internal abstract class KeyEncryptorBase
{
  public abstract void ReadAttribute(string name, string value);

  public abstract string Decrypt(string key);
}
