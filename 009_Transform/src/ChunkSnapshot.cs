/// <summary>
/// The run of the decoder's current chunk that its enumerator stands on.
/// </summary>
internal struct ChunkSnapshot
{
	private RtfDecoder decoder;

	internal ChunkSnapshot(RtfDecoder decoder)
	{
		this.decoder = decoder;
	}

	public RtfRun Run()
	{
		return this.decoder.GetRuns()[this.decoder.GetRunIndex()];
	}
}
