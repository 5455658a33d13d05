/// <summary>
/// Writer side of a converter that reads characters: it hands what its caller wrote to the reader
/// attached to it.
/// </summary>
internal interface ConverterTarget
{
	void Attach(ChunkReader reader);

	bool TryGetChunk(out char[] chars, out int offset, out int length, out bool endOfInput);

	void ReleaseChunk(int count);
}
