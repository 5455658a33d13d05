/// <summary>
/// Writer with one overload per value kind, settings, a settable position and a read-only length.
/// </summary>
internal interface IStreamWriter
{
	void Write(ContentEntry value);
	void Write(long value);
	void Write(float value);
	void Write(string value);
	void Write(byte[] value);
	void Write(char[] value);
	Document2 Settings { get; set; }
	long Position { get; set; }
	long Length { get; }
}
