/// <summary>
/// Keeps the encrypted HMAC key and value from the dataIntegrity attributes and ignores every other
/// attribute name.
/// </summary>
internal class DataIntegrity
{
  public string HmacKey { get; set; }

  public string HmacValue { get; set; }

  public void ReadAttribute(string name, string value)
  {
    switch (name)
    {
      case "encryptedHmacValue":
        this.HmacValue = value;
        break;
      case "encryptedHmacKey":
        this.HmacKey = value;
        break;
    }
  }
}
