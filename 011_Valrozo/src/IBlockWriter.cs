/// <summary>
/// Buffer writing, keystream application at a stream position, and password setup with salt and
/// verifier.
/// </summary>
internal interface IBlockWriter
{
	void WriteBuffer(byte[] buffer, int offset, int count);

	void ApplyKeystream(BinaryAccessor data, int offset, int count, long position);

	bool Initialize(byte[] salt, byte[] verifier, byte[] verifierHash, string password);
}
