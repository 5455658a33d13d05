internal partial class EncryptionFlags
{
  /// <summary>
  /// The fAES bit (5) under the name the binary encryption header reads it: set, the encrypted
  /// verifier hash is 32 bytes (AES) rather than 20 (RC4).
  /// </summary>
  public BitFlag a
  {
    get { return this.FlagBit5; }
  }
}
