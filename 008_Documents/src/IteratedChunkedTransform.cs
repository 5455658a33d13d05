/// <summary>
/// Makes each chunk's transform with PasswordVerifier.CreateDecryptor, passing the key size given
/// to the constructor as the derived key length in bytes.
/// </summary>
internal class IteratedChunkedTransform : ChunkedTransform
{
    private uint keySize;

    public IteratedChunkedTransform(byte[] keys, uint rc4KeySize) : base(keys)
    {
        this.keySize = rc4KeySize;
    }

    public override System.Security.Cryptography.ICryptoTransform CreateChunkTransform(byte[] key, int block)
    {
        return PasswordVerifier.CreateDecryptor(key, block, this.keySize);
    }
}
