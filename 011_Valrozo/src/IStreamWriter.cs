/// <summary>
/// Keystream over accessor or byte spans at a stream position, a header getter, and
/// salt-and-password setup.
/// </summary>
internal interface IStreamWriter
{
	void ApplyKeystream(BinaryAccessor data, int offset, int count, long position);

	void ApplyKeystreamBytes(byte[] buffer, int offset, int count, long position);

	AuthenticatedHeader GetHeader();

	void Setup(byte[] salt, string password);
}
