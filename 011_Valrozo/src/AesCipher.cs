using System.Security.Cryptography;

// One AES block at a time over the BCL's AES, for the standard encryption of OOXML packages.
internal class AesCipher
{
    // The chaining mode; standard encryption ciphers each block alone.
    internal enum ChainingMode
    {
        a
    }

    private readonly ICryptoTransform encryptor;

    private readonly ICryptoTransform decryptor;

    internal AesCipher(ChainingMode mode, byte[] key)
    {
        RijndaelManaged aes = new RijndaelManaged();
        aes.Mode = CipherMode.ECB;
        aes.Padding = PaddingMode.None;
        aes.KeySize = key.Length * 8;
        aes.Key = key;
        encryptor = aes.CreateEncryptor();
        decryptor = aes.CreateDecryptor();
    }

    // Encrypts one block of input into output.
    internal void a(byte[] input, byte[] output)
    {
        encryptor.TransformBlock(input, 0, input.Length, output, 0);
    }

    // Decrypts one block of input into output.
    internal void b(byte[] input, byte[] output)
    {
        decryptor.TransformBlock(input, 0, input.Length, output, 0);
    }
}
